/*
 * Collects annotation sets for export and stores them, with reference geometry and custom user
 * properties, as a SOAP-serialized file. A caller builds an exporter with an export unit, fills
 * it, and calls Save; Load reads such a file back, or falls back to an empty exporter, and then
 * rebuilds the Id-to-annotation index that serialization skips. The static helpers build and parse
 * bracketed attribute strings that tie a face or edge ID to a path, and derive the PMI file name
 * from a body file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The list holds the AnnotationSets; each set holds AnnotationViews, which in turn hold
    /// PmiAnnotations, as the loops in Load walk them.
    /// </summary>
    [Serializable] public class PmiExporter : List<AnnotationSet>
    {
        readonly Unit unit;
        private PmiReferenceGeometryList referenceGeometryList = new PmiReferenceGeometryList();
        private CustomUserProperties customUserProperties = new CustomUserProperties();

        /// <summary>
        /// Not serialized, so a loaded exporter does not get this map back from the file.
        /// </summary>
        [NonSerialized] private Dictionary<string, IntPtr> entities = new Dictionary<string, IntPtr>();
        /// <summary>
        /// Not serialized either; Load rebuilds it from the stored sets so lookups by annotation Id
        /// work after a reload.
        /// </summary>
        [NonSerialized] private Dictionary<int, PmiAnnotation> annotations = new Dictionary<int, PmiAnnotation>();

        public Dictionary<string, IntPtr> Entities
        {
            get { return entities; }
            set { entities = value; }
        }

        public Dictionary<int, PmiAnnotation> Annotations => annotations;

        /// <summary>
        /// Used by Load when nothing can be read; unit is then left at its default,
        /// spaxUnit_unknown, which UnitScale treats as 1.0.
        /// </summary>
        private PmiExporter()
        {
        }


        public PmiExporter(string exportUnits)
        {
            // Matching is exact and case-sensitive, so "mm", an unrecognised string, null or empty
            // all fall back to meters.
            if (!string.IsNullOrEmpty(exportUnits))
            {
                if (exportUnits == "MM")
                    unit = Unit.spaxUnit_millimeter;
                else if (exportUnits == "CM")
                    unit = Unit.spaxUnit_centimeter;
                else if (exportUnits == "M")
                    unit = Unit.spaxUnit_meter;
                else if (exportUnits == "FEET")
                    unit = Unit.spaxUnit_foot;
                else if(exportUnits == "INCHES")
                    unit = Unit.spaxUnit_inch;
                else
                    unit = Unit.spaxUnit_meter;
            }
            else
                unit = Unit.spaxUnit_meter;
        }

        /// <summary>
        /// Multiplier that converts meters into the export unit, for example 1000 for millimeters
        /// and 1/0.0254 = 39.37… for inches; any unit not listed here, including spaxUnit_unknown,
        /// keeps the 1.0 default.
        /// </summary>
        public double UnitScale
        {
            get
            {
                double scale = 1.0;

                switch (unit)
                {
                    case Unit.spaxUnit_millimeter:
                        scale = 1000.0;
                        break;

                    case Unit.spaxUnit_centimeter:
                        scale = 100.0;
                        break;

                    case Unit.spaxUnit_meter:
                        scale = 1.0;
                        break;

                    case Unit.spaxUnit_inch:
                        scale = 39.37007874015748;
                        break;

                    case Unit.spaxUnit_foot:
                        scale = 3.280839895013124;
                        break;
                }

                return scale;
            }
        }

        public void Save( string fileName )
        {
            // Serializing into memory before writing means that if serialization throws,
            // File.WriteAllBytes is never reached and an existing file is not overwritten.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SoapFormatter formatter = new SoapFormatter();
                formatter.Serialize(memoryStream, this);
                File.WriteAllBytes(fileName, memoryStream.ToArray());
            }
        }

        public static PmiExporter Load( string fileName )
        {
            PmiExporter pmiExporter = null;

            if( File.Exists( fileName ) )
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
                {
                    PmiSerializationBinder binder = new PmiSerializationBinder();
                    // The same binder object serves as both the type binder and the surrogate
                    // selector for this formatter.
                    SoapFormatter formatter = new SoapFormatter { Binder = binder, SurrogateSelector = binder };

                    // Any deserialization error, or a root object that is not a PmiExporter,
                    // yields null here and leads to an empty exporter below instead of an
                    // exception.
                    try
                    {
                        pmiExporter = formatter.Deserialize(fileStream) as PmiExporter;
                    }
                    catch
                    {
                        pmiExporter = null;
                    }
                }
            }

            if( pmiExporter == null )
                pmiExporter = new PmiExporter();

            // The formatter does not run field initializers, so the non-serialized dictionary
            // comes back null and must be recreated before it is filled.
            if (pmiExporter.annotations == null)
                pmiExporter.annotations = new Dictionary<int, PmiAnnotation>();

            foreach (AnnotationSet annotationSet in pmiExporter)
            {
                foreach (AnnotationView annotationView in annotationSet)
                {
                    foreach (PmiAnnotation annotation in annotationView)
                    {
                        // The indexer assigns, so when two annotations share an Id the one met
                        // later in the walk wins.
                        pmiExporter.Annotations[annotation.Id] = annotation;
                    }
                }
            }

            return pmiExporter;
        }

        public static string MakePmiXmlFileName( string bodyFileName )
        {
            // Replaces one of four known body extensions, matched case-insensitively: "part.X_T"
            // gives "part.pmi.xml", while "part.step" gives "part.step.pmi.xml".
            if( bodyFileName.Length >= 4 
                && (
                  bodyFileName.Substring( bodyFileName.Length - 4, 4 ).Equals( ".x_t", StringComparison.OrdinalIgnoreCase )
                || bodyFileName.Substring(bodyFileName.Length - 4, 4).Equals(".x_b", StringComparison.OrdinalIgnoreCase)
                || bodyFileName.Substring(bodyFileName.Length - 4, 4).Equals(".sab", StringComparison.OrdinalIgnoreCase)
                || bodyFileName.Substring(bodyFileName.Length - 4, 4).Equals(".sat", StringComparison.OrdinalIgnoreCase)
                ) )
                return bodyFileName.Substring(0, bodyFileName.Length - 4) + ".pmi.xml";

            return bodyFileName + ".pmi.xml";
        }

        public static string PmiAttributeName()
        {
            return "ATTRIB_XACIS_NAME";
        }

        public static string PmiAttributeValuePrefix()
        {
            return "[PMI-";
        }

        public static string PmiFaceIDAttributeValuePrefix()
        {
            return PmiAttributeValuePrefix() + "BrepFaceID=";
        }

        public static string PmiEdgeIDAttributeValuePrefix()
        {
            return PmiAttributeValuePrefix() + "BrepEdgeID=";
        }

        public static string PmiPathAttributeValuePrefix()
        {
            return PmiAttributeValuePrefix() + "Path=";
        }

        public static string PmiAttributeValueSuffix()
        {
            return "]";
        }

        public static string PmiFaceAttributeValueMarkup( string faceID, string facePath )
        {
            // For face "12" and path "C_" this gives "[PMI-BrepFaceID=12][PMI-Path=C_]", which the
            // Get…FromAttribute methods take apart again.
            return PmiFaceIDAttributeValuePrefix() + faceID + PmiAttributeValueSuffix() + PmiPathAttributeValuePrefix() + facePath + PmiAttributeValueSuffix();
        }

        public static string PmiEdgeAttributeValueMarkup( string edgeID, string edgePath )
        {
            return PmiEdgeIDAttributeValuePrefix() + edgeID + PmiAttributeValueSuffix() + PmiPathAttributeValuePrefix() + edgePath + PmiAttributeValueSuffix();
        }

        public static string GetPmiFaceIDFromAttribute( string pmiAttribute )
        {
            if (string.IsNullOrEmpty(pmiAttribute))
                return null;

            // The string must begin with the common "[PMI-" prefix; the face ID part itself is
            // then searched for anywhere in it.
            if (!pmiAttribute.StartsWith(PmiAttributeValuePrefix()))
                return null;

            int idx = pmiAttribute.IndexOf(PmiFaceIDAttributeValuePrefix());

            if (idx < 0)
                return null;

            idx += PmiFaceIDAttributeValuePrefix().Length;
            // The value runs from just after the prefix up to the next "]", so for
            // "[PMI-BrepFaceID=12][PMI-Path=C_]" idx points at "12" and length is 2.
            int length = pmiAttribute.IndexOf(PmiAttributeValueSuffix(), idx) - idx;
            return pmiAttribute.Substring(idx, length);
        }

        public static string GetPmiEdgeIDFromAttribute(string pmiAttribute)
        {
            if (string.IsNullOrEmpty(pmiAttribute))
                return null;

            if (!pmiAttribute.StartsWith(PmiAttributeValuePrefix()))
                return null;

            int idx = pmiAttribute.IndexOf(PmiEdgeIDAttributeValuePrefix());

            if (idx < 0)
                return null;

            idx += PmiEdgeIDAttributeValuePrefix().Length;
            int length = pmiAttribute.IndexOf(PmiAttributeValueSuffix(), idx) - idx;
            return pmiAttribute.Substring(idx, length);
        }

        public static string GetPmiPathFromAttribute( string pmiAttribute )
        {
            if (string.IsNullOrEmpty(pmiAttribute))
                return null;

            if (!pmiAttribute.StartsWith(PmiAttributeValuePrefix()))
                return null;

            int idx = pmiAttribute.IndexOf(PmiPathAttributeValuePrefix());

            if (idx < 0)
                return null;

            idx += PmiPathAttributeValuePrefix().Length;
            int length = pmiAttribute.IndexOf(PmiAttributeValueSuffix(), idx) - idx;
            string path = pmiAttribute.Substring(idx, length);

            // A trailing underscore becomes a colon, so "C_" gives "C:"; otherwise "__0_0" is
            // replaced before "__0", because replacing the shorter pattern first would turn
            // "__0_0" into ":\0_0".
            if (path.EndsWith("_"))
                path = path.TrimEnd(new char[] { '_' }) + ":";
            else
            {
                path = path.Replace("__0_0", @":\0\0");
                path = path.Replace("__0", @":\0");
            }

            return path;
        }

        public static string GetPmiPartIDFromAttribute( string pmiAttribute )
        {
            string path = GetPmiPathFromAttribute(pmiAttribute);

            if (string.IsNullOrEmpty(path))
                return null;

            // Returns the text between the last ';' and the last ':' of the decoded path, so
            // "a;b;part:\0" gives "part"; with no ';' the start is index 0.
            return path.Substring(path.LastIndexOf(';')+1, path.LastIndexOf(':')-path.LastIndexOf(';')-1);
        }

        public void AddReferenceGeometry( PmiReferenceGeometry referenceGeometry )
        {
            referenceGeometryList.Add( referenceGeometry );
        }

        public PmiReferenceGeometryList ReferenceGeometryList => referenceGeometryList;

        public void AddCustomUserProperty( CustomUserProperty customUserProperty )
        {
            customUserProperties.Add( customUserProperty );
        }

        public CustomUserProperties CustomUserProperties => customUserProperties;
    }
}
