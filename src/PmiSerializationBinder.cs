using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace OblaLio.Pmi
{
  // Lets PmiImporter.Load and PmiExporter.Load build only the model's own types and the strings, numbers, flags
  // and dates that they hold, whatever types a .pmi.xml file names. As the formatter's binder it looks a type up
  // in no assembly but the model's and mscorlib; as its surrogate selector it checks each type that is built,
  // mscorlib's too, which Mono's SoapFormatter resolves without asking the binder.
  internal sealed class PmiSerializationBinder : SerializationBinder, ISurrogateSelector
  {
    private static readonly Assembly modelAssembly = typeof(PmiSerializationBinder).Assembly;

    public override Type BindToType(string assemblyName, string typeName)
    {
      // Only the simple name is compared, so the version, culture and key that the file names do
      // not matter.
      string name = new AssemblyName(assemblyName).Name;
      Assembly assembly = name == modelAssembly.GetName().Name ? modelAssembly :
        name == typeof(object).Assembly.GetName().Name ? typeof(object).Assembly : null;
      // Generic type names are refused outright, because their type arguments could name other
      // assemblies.
      if ((assembly == null) || typeName.Contains("`"))
      {
        throw new SerializationException("A PMI file does not hold " + typeName + ", " + assemblyName);
      }
      // An unknown name throws here rather than returning null. Load turns any such throw into an
      // empty keeper.
      return CheckModelType(assembly.GetType(typeName, true));
    }

    public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
    {
      CheckModelType(type);
      selector = null;
      return null;
    }

    public void ChainSelector(ISurrogateSelector selector)
    {
      throw new NotSupportedException();
    }

    public ISurrogateSelector GetNextSelector()
    {
      return null;
    }

    private static Type CheckModelType(Type type)
    {
      Type elementType = type;
      // Arrays are checked by their element type, so double[] and arrays of model types pass.
      while (elementType.HasElementType)
      {
        elementType = elementType.GetElementType();
      }
      if ((elementType.Assembly != modelAssembly) && !elementType.IsPrimitive && (elementType != typeof(string)) &&
          (elementType != typeof(DateTime)))
      {
        throw new SerializationException("A PMI file does not hold " + type);
      }
      return type;
    }
  }
}
