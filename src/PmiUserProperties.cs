/*
 * Named user properties whose single value is a boolean, number, text or date, each a sealed
 * subclass of a base that holds only the name; a CustomUserProperties list holds any mix of them.
 * Both name and value are fixed in the constructor and have no setters.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
  [Serializable]
  public abstract class CustomUserProperty
  {
    private readonly string name;

    /// <summary>
    /// Leaves the name null; the subclasses call it only from their private parameterless
    /// constructors.
    /// </summary>
    protected CustomUserProperty() { }

    protected CustomUserProperty(string name)
    {
      this.name = name;
    }

    public string Name
    {
      get { return name; }
    }
  }

  [Serializable]
  public sealed class CustomUserBoolProperty : CustomUserProperty
  {
    private readonly bool value;

    private CustomUserBoolProperty() { }

    public CustomUserBoolProperty(string name, bool value) : base(name)
    {
      this.value = value;
    }

    public bool Value
    {
      get { return value; }
    }
  }

  [Serializable]
  public sealed class CustomUserNumberProperty : CustomUserProperty
  {
    private readonly double value;

    private CustomUserNumberProperty() { }

    public CustomUserNumberProperty(string name, double value) : base(name)
    {
      this.value = value;
    }

    public double Value
    {
      get { return value; }
    }
  }

  [Serializable]
  public sealed class CustomUserTextProperty : CustomUserProperty
  {
    private readonly string value;

    private CustomUserTextProperty() { }

    public CustomUserTextProperty(string name, string value) : base(name)
    {
      // The text value may be null or empty; it isn't checked.
      this.value = value;
    }

    public string Value
    {
      get { return value; }
    }
  }

  [Serializable]
  public sealed class CustomUserDateProperty : CustomUserProperty
  {
    private readonly DateTime value;

    /// <summary>
    /// The private constructor leaves the value at DateTime.MinValue, the default of the struct,
    /// and the name null.
    /// </summary>
    private CustomUserDateProperty() { }

    public CustomUserDateProperty(string name, DateTime value) : base(name)
    {
      this.value = value;
    }

    public DateTime Value
    {
      get { return value; }
    }
  }

  [Serializable]
  public class CustomUserProperties : List<CustomUserProperty>
  {
  }
}
