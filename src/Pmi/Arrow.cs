/*
 * Serializable data types describe annotation geometry and styling: arrow terminators, leader
 * terminator settings, annotation text, leaders, polylines, associative links, datum labels and
 * roughness notes, each with a List wrapper for grouping. Arrow, LeaderTerminatorState and
 * PmiLeader have public setters and can change after construction, while AnnotationText,
 * PmiAssociativeLink, DatumReference and RoughnessNote keep their values in readonly fields set
 * only by their constructors. PmiLeader and PmiPolyline copy each added point into a new
 * three-entry array, so points are never shared with the caller's arrays.
 */
using System;

namespace OblaLio.Pmi
{
    [Serializable]
    public sealed class Arrow
    {
        private double
            arrowLength,
            arrowWidth;

        private LeaderTerminatorFillStyle arrowFillStyle;
        /// <summary>
        /// Only the shape has an initializer, so an Arrow made with the parameterless constructor
        /// has zero length and width, the fill style enum's zero value and the Smart shape.
        /// </summary>
        private LeaderTerminatorShape arrowShape = LeaderTerminatorShape.Smart;

        public Arrow()
        {
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one replaces the Smart default with whatever
        /// shape the caller passes.
        /// </summary>
        public Arrow(double arrowLength, double arrowWidth, LeaderTerminatorFillStyle arrowFillStyle, LeaderTerminatorShape arrowShape)
        {
            this.arrowLength = arrowLength;
            this.arrowWidth = arrowWidth;
            this.arrowFillStyle = arrowFillStyle;
            this.arrowShape = arrowShape;
        }

        public double ArrowLength
        {
            get { return this.arrowLength; }
            set { this.arrowLength = value; }
        }

        public double ArrowWidth
        {
            get { return this.arrowWidth; }
            set { this.arrowWidth = value; }
        }

        public LeaderTerminatorFillStyle ArrowFillStyle
        {
            get { return this.arrowFillStyle; }
            set { this.arrowFillStyle = value; }
        }
        public LeaderTerminatorShape ArrowShape
        {
            get { return this.arrowShape; }
            set { this.arrowShape = value; }
        }
    }

    [Serializable]
    public sealed class LeaderTerminatorState
    {
        private LeaderTerminatorPosition
            leaderTerminatorPosition;

        /// <summary>
        /// Both flags start false when the parameterless constructor is used.
        /// </summary>
        private bool enforceDimensionLine,
            oneLeaderTerminator;

        public LeaderTerminatorState()
        {
        }

        public LeaderTerminatorState(LeaderTerminatorPosition leaderTerminatorPosition, bool enforceDimensionLine,
            bool oneLeaderTerminator)
        {
            this.leaderTerminatorPosition = leaderTerminatorPosition;
            this.enforceDimensionLine = enforceDimensionLine;
            this.oneLeaderTerminator = oneLeaderTerminator;
        }

        public LeaderTerminatorPosition LeaderTerminatorPosition
        {
            get { return this.leaderTerminatorPosition; }
            set { this.leaderTerminatorPosition = value; }
        }

        public bool EnforceDimensionLine
        {
            get { return this.enforceDimensionLine; }
            set { this.enforceDimensionLine = value; }
        }

        public bool OneLeaderTerminator
        {
            get { return this.oneLeaderTerminator; }
            set { this.oneLeaderTerminator = value; }
        }
    }

    [Serializable]
    public class AnnotationText
    {
        /// <summary>
        /// These fields are readonly and set only in the public constructor, so an AnnotationText
        /// cannot be changed after it is built.
        /// </summary>
        private readonly double
            ratio,
            slant,
            height;

        private readonly double[]
            color;

        private readonly string
            text;

        private readonly string
            fontName;

        private readonly FontType
            fontType;

        private readonly bool
            fixedPitch,
            bold,
            italic,
            underline,
            strikethrough,
            overline;

        /// <summary>
        /// Being private, this constructor cannot be called from outside the class, so external
        /// code must supply every value through the public constructor.
        /// </summary>
        private AnnotationText()
        {
        }

        public AnnotationText(string text, FontType fontType, string fontName, bool fixedPitch, bool bold, bool italic,
            bool underline, bool strikethrough, bool overline, double ratio, double slant, double height, double[] color)
        {
            this.text = text;
            this.fontType = fontType;
            this.fontName = fontName;
            this.fixedPitch = fixedPitch;
            this.bold = bold;
            this.italic = italic;
            this.underline = underline;
            this.strikethrough = strikethrough;
            this.overline = overline;

            this.ratio = ratio;
            this.slant = slant;
            this.height = height;

            // Only the first four color entries are copied into a new array, so later edits to the
            // caller's array do not reach this instance. For example, {1, 0, 0, 1, 5} is stored as
            // {1, 0, 0, 1}. An array with fewer than four entries throws IndexOutOfRangeException,
            // and a null array throws NullReferenceException.
            this.color = new[] {color[0], color[1], color[2], color[3]};
        }

        public string Text
        {
            get { return this.text; }
        }

        public FontType FontType
        {
            get { return this.fontType; }
        }

        public string FontName
        {
            get { return this.fontName; }
        }

        public bool FixedPitch
        {
            get { return this.fixedPitch; }
        }

        public bool Bold
        {
            get { return this.bold; }
        }

        public bool Italic
        {
            get { return this.italic; }
        }

        public bool Underline
        {
            get { return this.underline; }
        }

        public bool Strikethrough
        {
            get { return this.strikethrough; }
        }

        public bool Overline
        {
            get { return this.overline; }
        }

        public double Ratio
        {
            get { return this.ratio; }
        }

        public double Slant
        {
            get { return this.slant; }
        }

        public double Height
        {
            get { return this.height; }
        }

        /// <summary>
        /// The stored array itself is returned, and readonly fixes only the reference, so a caller
        /// can still change the individual color entries.
        /// </summary>
        public double[] Color
        {
            get { return this.color; }
        }
    }

    [Serializable]
    public class PmiLeader : System.Collections.Generic.List<double[]>
    {
        private bool allAround;

        /// <summary>
        /// Each leader starts with its own Arrow using the Smart shape, and the setter can swap it
        /// for any other instance, including null.
        /// </summary>
        private Arrow arrow = new Arrow();

        public PmiLeader()
        {
        }

        /// <summary>
        /// The new keyword only hides List.Add, so this normalization runs only when the call is
        /// made through a PmiLeader reference. Calls through a List&lt;double[]&gt; reference, and
        /// calls to AddRange or Insert, store the array unchanged. The z value is kept only when
        /// the item has exactly three entries and is 0 otherwise, so {4, 5} becomes {4, 5, 0}. An
        /// item with fewer than two entries throws.
        /// </summary>
        public new void Add(double[] item)
        {
            var point = new[] {item[0], item[1], item.Length == 3 ? item[2] : 0};
            base.Add(point);
        }

        public bool AllAround
        {
            set { this.allAround = value; }
            get { return this.allAround; }
        }

        public Arrow Arrow
        {
            get { return this.arrow; }
            set { this.arrow = value; }
        }
    }

    [Serializable]
    public class PmiLeadersList : System.Collections.Generic.List<PmiLeader>
    {
        public PmiLeadersList()
        {
        }
    }

    [Serializable]
    public class PmiPolyline : System.Collections.Generic.List<double[]>
    {
        public PmiPolyline()
        {
        }

        /// <summary>
        /// As with PmiLeader, this hides List.Add and applies only through a PmiPolyline reference.
        /// The item needs at least three entries, and only the first three are copied, so {1, 2, 3,
        /// 9} is stored as {1, 2, 3}.
        /// </summary>
        public new void Add(double[] item)
        {
            var point = new[] {item[0], item[1], item[2]};
            base.Add(point);
        }
    }

    [Serializable]
    public class PmiPolylineList : System.Collections.Generic.List<PmiPolyline>
    {
        /// <summary>
        /// The only constructor requires a type, and the setter is private, so the type is fixed
        /// when the list is created.
        /// </summary>
        private int type;

        public PmiPolylineList(int type)
        {
            this.type = type;
        }

        public int Type
        {
            get { return this.type; }
            private set { this.type = value;}
        }
    }

    [Serializable]
    public class PmiPolylineLists : System.Collections.Generic.List<PmiPolylineList>
    {
        public PmiPolylineLists()
        {
        }
    }

    [Serializable]
    public class PmiEntitiesIdsList : System.Collections.Generic.List<string>
    {
        public PmiEntitiesIdsList()
        {
        }
    }

    [Serializable]
    public class PmiAssociativeLink
    {
        private readonly int id;
        private readonly AssociativeType associativeType;
        private readonly AssociativeProjectionMode associativeProjectionMode;

        private PmiAssociativeLink()
        {
        }

        public PmiAssociativeLink(int id, AssociativeType associativeType,
            AssociativeProjectionMode associativeProjectionMode)
        {
            this.id = id;
            this.associativeType = associativeType;
            this.associativeProjectionMode = associativeProjectionMode;
        }

        public int Id
        {
            get { return this.id; }
        }

        public AssociativeType AssociativeType
        {
            get { return this.associativeType; }
        }

        public AssociativeProjectionMode AssociativeProjectionMode
        {
            get { return this.associativeProjectionMode; }
        }
    }

    [Serializable]
    public class PmiAssociativeLinksList : System.Collections.Generic.List<PmiAssociativeLink>
    {
        public PmiAssociativeLinksList()
        {
        }
    }

    [Serializable]
    public class DatumReference
    {
        private readonly string
            label;

        private DatumReference()
        {
        }

        public DatumReference(string label)
        {
            this.label = label;
        }

        public string Label
        {
            get { return this.label; }
        }
    }

    [Serializable]
    public class DatumReferenceList : System.Collections.Generic.List<DatumReference>
    {
        public DatumReferenceList()
        {
        }
    }

    [Serializable]
    public class RoughnessNote
    {
        private readonly string
            text;

        private readonly double[] origin;
        private readonly double height;

        private RoughnessNote()
        {
        }

        /// <summary>
        /// The origin becomes a new all-zero three-entry array, and the height takes the default
        /// shown.
        /// </summary>
        public RoughnessNote(string text)
        {
            this.text = text;
            this.origin = new double[3];
            this.height = 0.0035; // Default value: 3.5 mm
        }

        public RoughnessNote(string text, double[] origin, double height)
        {
            this.text = text;
            // The first three origin entries are copied, so the note does not share the caller's
            // array. A null origin, or one with fewer than three entries, throws.
            this.origin = new[] {origin[0], origin[1], origin[2]};
            this.height = height;
        }

        public string Text
        {
            get { return this.text; }
        }

        /// <summary>
        /// The stored array is returned directly, so changes made through it alter this note's
        /// origin.
        /// </summary>
        public double[] Origin
        {
            get { return this.origin; }
        }

        public double Height
        {
            get { return this.height; }
        }
    }// RoughnessNote

    [Serializable]
    public class RoughnessFieldList : System.Collections.Generic.List<RoughnessNote>
    {
        public RoughnessFieldList()
        {
        }
    }// RoughnessFieldList

}
