/*
 * Holds a list of annotation sets, each a set of views of annotations, alongside a unit, reference
 * geometry and custom user properties, and saves or loads them as one SOAP-serialized object. Load
 * rebuilds an index from annotation id to annotation by walking sets, then views, then
 * annotations, because that index is not persisted. Entities and Patterns are lookup tables that
 * callers fill through their setters and that are also excluded from the saved file. Static
 * helpers derive sidecar file names from a model file name and build the bracketed attribute
 * markup.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;

namespace OblaLio.Pmi
{
  [System.Serializable]
  public class PmiImporter : List<AnnotationSet>
  {
    private readonly Unit unit;
    private PmiReferenceGeometryList referenceGeometryList = new PmiReferenceGeometryList();
    private CustomUserProperties customUserProperties = new CustomUserProperties();

    [System.NonSerialized]
    private Dictionary<string, object> entities = new Dictionary<string, object>();

    [System.NonSerialized]
    private Dictionary<Pattern, object> patterns = new Dictionary<Pattern, object>();

    [System.NonSerialized]
    private Dictionary<int, PmiAnnotation> annotations = new Dictionary<int, PmiAnnotation>();

    /// <summary>
    /// Used by Load when no importer could be read; unit keeps its enum default value.
    /// </summary>
    private PmiImporter()
    {
    }

    public PmiImporter(Unit unit)
    {
      this.unit = unit;
    }

    public Dictionary<string, object> Entities
    {
      get { return entities; }
      set { entities = value; }
    }

    public Dictionary<Pattern, object> Patterns
    {
      get { return patterns; }
      set { patterns = value; }
    }

    public Dictionary<int, PmiAnnotation> Annotations
    {
      get { return annotations; }
    }

    /// <summary>
    /// Gives meters per unit, e.g. inch returns 0.0254, so a length of 10 inches times this scale
    /// is 0.254 m; any unit not listed falls back to 1.0.
    /// </summary>
    public double UnitScale
    {
      get
      {
        switch (unit)
        {
          case Unit.spaxUnit_nanometer:
            return 1e-9;
          case Unit.spaxUnit_micrometer:
            return 1e-6;
          case Unit.spaxUnit_millimeter:
            return 1e-3;
          case Unit.spaxUnit_centimeter:
            return 1e-2;
          case Unit.spaxUnit_decimeter:
            return 1e-1;
          case Unit.spaxUnit_inch:
            return .0254;
          case Unit.spaxUnit_foot:
            return .3048;
          case Unit.spaxUnit_mile:
            return 1609.344;
          case Unit.spaxUnit_km:
            return 1e3;
          case Unit.spaxUnit_milliinch:
            return 2.54e-5;
          case Unit.spaxUnit_microinch:
            return 2.54e-8;
          default:
            return 1.0;
        }
      }
    }

    public void Save(string fileName)
    {
      // Serializing into memory first means a serialization exception is thrown before
      // WriteAllBytes, so an existing file is left as it was.
      using (var memoryStream = new MemoryStream())
      {
        var soapFormatter = new SoapFormatter();
        soapFormatter.Serialize(memoryStream, this);
        File.WriteAllBytes(fileName, memoryStream.ToArray());
      }
    }

    /// <summary>
    /// Never returns null: a missing file, any deserialization exception, or content that is not a
    /// PmiImporter all yield an empty importer.
    /// </summary>
    public static PmiImporter Load(string fileName)
    {
      PmiImporter result = null;

      if (File.Exists(fileName))
      {
        using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
        {
          var binder = new PmiSerializationBinder();
          // The same binder instance serves both as type binder and as surrogate selector.
          var soapFormatter = new SoapFormatter { Binder = binder, SurrogateSelector = binder };
          try
          {
            result = soapFormatter.Deserialize(fileStream) as PmiImporter;
          }
          catch
          {
            result = null;
          }
        }
      }

      if (result == null)
      {
        result = new PmiImporter();
      }

      // Deserialization does not run field initializers, so the non-serialized index is null here
      // and must be recreated before it is filled.
      if (result.annotations == null)
      {
        result.annotations = new Dictionary<int, PmiAnnotation>();
      }

      // When two annotations share an Id, the one visited later replaces the earlier one in the
      // index.
      foreach (var annotationSet in result)
      {
        foreach (var annotationView in annotationSet)
        {
          foreach (var pmiAnnotation in annotationView)
          {
            result.Annotations[pmiAnnotation.Id] = pmiAnnotation;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Strips one of four known extensions, compared case-insensitively, otherwise appends:
    /// "part.SAT" becomes "part.modelview.txt", "part.step" becomes "part.step.modelview.txt";
    /// names shorter than four characters are only appended to.
    /// </summary>
    public static string MakePmiModelViewFileName(string acisOrPKFileName)
    {
      if ((acisOrPKFileName.Length < 4) ||
          (!acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
            (".sab", System.StringComparison.OrdinalIgnoreCase) &&
           !acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
             (".sat", System.StringComparison.OrdinalIgnoreCase) &&
           !acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
             (".x_b", System.StringComparison.OrdinalIgnoreCase) &&
           !acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
             (".x_t", System.StringComparison.OrdinalIgnoreCase)))
      {
        return acisOrPKFileName + ".modelview.txt";
      }
      return acisOrPKFileName.Substring(0, acisOrPKFileName.Length - 4) + ".modelview.txt";
    }

    /// <summary>
    /// Same extension rule as MakePmiModelViewFileName: "a.x_t" becomes "a.pmi.xml" and "a.igs"
    /// becomes "a.igs.pmi.xml".
    /// </summary>
    public static string MakePmiXmlFileName(string acisOrPKFileName)
    {
      if ((acisOrPKFileName.Length < 4) ||
          (!acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
            (".sab", System.StringComparison.OrdinalIgnoreCase) &&
           !acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
             (".sat", System.StringComparison.OrdinalIgnoreCase) &&
           !acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
             (".x_b", System.StringComparison.OrdinalIgnoreCase) &&
           !acisOrPKFileName.Substring(acisOrPKFileName.Length - 4, 4).Equals
             (".x_t", System.StringComparison.OrdinalIgnoreCase)))
      {
        return acisOrPKFileName + ".pmi.xml";
      }
      return acisOrPKFileName.Substring(0, acisOrPKFileName.Length - 4) + ".pmi.xml";
    }

    public static string PmiAttributeName()
    {
      return "ATTRIB_XACIS_NAME";
    }

    public static string PmiAttributeValuePrefix()
    {
      return "[PMI=";
    }

    public static string PmiAttributeValueSuffix()
    {
      return "]";
    }

    /// <summary>
    /// Wraps a value in the prefix and suffix, so "12" becomes "[PMI=12]".
    /// </summary>
    public static string PmiAttributeValueMarkup(string value)
    {
      return PmiAttributeValuePrefix() + value + PmiAttributeValueSuffix();
    }

    /// <summary>
    /// True as soon as one valid annotation is hidden or any reference geometry is hidden; hidden
    /// annotations whose IsValid is false are not counted.
    /// </summary>
    public bool HasHiddenAnnotations
    {
      get
      {
        foreach (var annotationSet in this)
        {
          foreach (var annotationView in annotationSet)
          {
            foreach (var pmiAnnotation in annotationView)
            {
              if (pmiAnnotation.IsValid && pmiAnnotation.Hidden)
              {
                return true;
              }
            }
          }
        }

        foreach (var referenceGeometry in ReferenceGeometryList)
        {
          if (referenceGeometry.Hidden)
          {
            return true;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Only annotations whose IsValid is false are checked, and they count only if they have a
    /// non-null, non-empty PolylineLists.
    /// </summary>
    public bool HasPolylineAnnotations
    {
      get
      {
        foreach (var annotationSet in this)
        {
          foreach (var annotationView in annotationSet)
          {
            foreach (var pmiAnnotation in annotationView)
            {
              if (!pmiAnnotation.IsValid && (pmiAnnotation.PolylineLists != null) &&
                  (pmiAnnotation.PolylineLists.Count > 0))
              {
                return true;
              }
            }
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Reference geometry added here is part of what Save writes and is also checked by
    /// HasHiddenAnnotations.
    /// </summary>
    public void AddReferenceGeometry(PmiReferenceGeometry referenceGeometry)
    {
      referenceGeometryList.Add(referenceGeometry);
    }

    public PmiReferenceGeometryList ReferenceGeometryList
    {
      get { return referenceGeometryList; }
    }

    /// <summary>
    /// Custom user properties added here are serialized with the importer by Save.
    /// </summary>
    public void AddCustomUserProperty(CustomUserProperty customUserProperty)
    {
      customUserProperties.Add(customUserProperty);
    }

    public CustomUserProperties CustomUserProperties
    {
      get { return customUserProperties; }
    }
  }
}
