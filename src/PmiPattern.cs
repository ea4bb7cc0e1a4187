/*
 * A pattern is a list of members, each a list of strings paired with one transform array, which is
 * kept by reference rather than copied.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
  [Serializable]
  public sealed class PatternMember : List<string>
  {
    private double[] transform;

    private PatternMember() { }

    public PatternMember(double[] transform)
    {
      this.transform = transform;
    }

    public double[] Transform
    {
      get { return transform; }
    }
  }

  [Serializable]
  public sealed class Pattern : List<PatternMember>
  {
  }
}
