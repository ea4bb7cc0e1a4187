/*
 * Models Pmi annotations as serializable objects. PmiAnnotation is itself a list of AnnotationText
 * items and also carries common identity and placement data. CreatePmiAnnotation chooses a
 * concrete subclass from the AnnotationType and fills those common values through private setters,
 * so they are fixed once the factory returns. Display and editing properties stay publicly
 * settable. Subclasses add data for one type each: a welding annotation holds ReferenceLine
 * entries built from immutable Weld, WeldContour and WeldDimensions objects, and a GDT annotation
 * holds two FeatureControlFrame objects plus paired two-slot modifier arrays. Collections are
 * readonly fields created with each instance and handed out by reference, so callers fill them in
 * place rather than replacing them.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// Because the class derives from List&lt;AnnotationText&gt;, the annotation is its own
    /// collection of text items, and callers add text through the inherited List methods. The class
    /// is abstract, so instances come only from CreatePmiAnnotation or from the sealed subclass
    /// constructors.
    /// </summary>
    [Serializable]
    public abstract class PmiAnnotation : System.Collections.Generic.List<AnnotationText>
    {
        /// <summary>
        /// These fields back the common properties. Their setters are private, so only code inside
        /// PmiAnnotation, in practice the factory, assigns them.
        /// </summary>
        private int id;
        private double unitScale;
        private string name;
        private AnnotationType type;
        private bool hidden;
        /// <summary>
        /// When built by the factory this always holds exactly three elements, whatever length the
        /// caller passed.
        /// </summary>
        private double[] origin;
        private Orientation orientation;
        private double angle;
        private double depth;
        private AnchorPosition anchorPosition;
        private FrameType frameType;

        /// <summary>
        /// These readonly collections are created along with each instance and are never replaced.
        /// Callers change them only by adding to or removing from the object returned by the
        /// property.
        /// </summary>
        private readonly PmiLeadersList leaders = new PmiLeadersList();

        private readonly PmiEntitiesIdsList entitiesIds = new PmiEntitiesIdsList();

        private readonly PmiAssociativeLinksList associativeLinks = new PmiAssociativeLinksList();

        /// <summary>
        /// This flag stays false until a caller sets IsValid. Nothing in this class computes it.
        /// </summary>
        private bool valid;
        private AnnotationView annotationPlane;
        /// <summary>
        /// These editing hints are only stored here. No method in this class applies them to the
        /// text items.
        /// </summary>
        private bool removeText;
        private string textToInsertAtStart;
        private string textToInsertAtEnd;
        private readonly PmiPolylineLists
            polylineLists = new PmiPolylineLists();

        private Pattern pattern;
        private string fontName;

        /// <summary>
        /// Being protected, this constructor is reachable only from subclasses. It leaves the
        /// scalar fields at their defaults, while the field initializers still create the empty
        /// collections.
        /// </summary>
        protected PmiAnnotation()
        {
            //for serialization
        }

        /// <summary>
        /// The factory builds the subclass chosen by type and then copies every argument into it. A
        /// type that matches no case falls through to PmiAnnotationUnknown, but the Type property
        /// still records the value that was passed. For example, AnnotationType.Block produces a
        /// PmiAnnotationBlockInstance whose Type is Block.
        /// </summary>
        public static PmiAnnotation CreatePmiAnnotation(int id, double unitScale, string name, AnnotationType type,
            bool hidden, double[] origin, Orientation orientation, double angle, double depth,
            AnchorPosition anchorPosition, FrameType frameType)
        {
            PmiAnnotation pmiAnnotation;
            // Similar-looking pairs map to different classes: SPAX_DatumFeature creates
            // PmiAnnotationDatumFeatureSymbol, while DatumFeature creates
            // PmiAnnotationDatumFeature. SPAX_DatumTarget and the three DatumTarget shapes each
            // get their own class too.
            switch (type)
            {
                case AnnotationType.SPAX_TYPE_UNKNOWN:
                    pmiAnnotation = new PmiAnnotationUnknown();
                    break;
                case AnnotationType.SPAX_Balloon:
                    pmiAnnotation = new PmiAnnotationBalloon();
                    break;
                case AnnotationType.SPAX_DatumFeature:
                    pmiAnnotation = new PmiAnnotationDatumFeatureSymbol();
                    break;
                case AnnotationType.SPAX_DatumTarget:
                    pmiAnnotation = new PmiAnnotationDatumTarget();
                    break;
                case AnnotationType.SPAX_Text:
                    pmiAnnotation = new PmiAnnotationText();
                    break;
                case AnnotationType.SPAX_Welding:
                    pmiAnnotation = new PmiAnnotationWelding();
                    break;
                case AnnotationType.SPAX_Rough:
                    pmiAnnotation = new PmiAnnotationRough();
                    break;
                case AnnotationType.SPAX_GDT:
                    pmiAnnotation = new PmiAnnotationGDT();
                    break;
                case AnnotationType.SPAX_Table:
                    pmiAnnotation = new PmiAnnotationTable();
                    break;
                case AnnotationType.SPAX_Dimension:
                    pmiAnnotation = new PmiAnnotationDimension();
                    break;
                case AnnotationType.SPAX_FlagNote:
                    pmiAnnotation = new PmiAnnotationFlagNote();
                    break;
                case AnnotationType.SPAX_NOA:
                    pmiAnnotation = new PmiAnnotationNOA();
                    break;
                case AnnotationType.SPAX_Hole:
                    pmiAnnotation = new PmiAnnotationHole();
                    break;
                case AnnotationType.SPAX_SpotWeld:
                    pmiAnnotation = new PmiAnnotationSpotWeld();
                    break;
                case AnnotationType.DatumTargetPoint:
                    pmiAnnotation = new PmiAnnotationDatumTargetPoint();
                    break;
                case AnnotationType.DatumTargetLine:
                    pmiAnnotation = new PmiAnnotationDatumTargetLine();
                    break;
                case AnnotationType.DatumTargetCircle:
                    pmiAnnotation = new PmiAnnotationDatumTargetCircle();
                    break;
                case AnnotationType.FreeLeader:
                    pmiAnnotation = new PmiAnnotationFreeLeader();
                    break;
                case AnnotationType.DatumFeature:
                    pmiAnnotation = new PmiAnnotationDatumFeature();
                    break;
                case AnnotationType.Block:
                    pmiAnnotation = new PmiAnnotationBlockInstance();
                    break;
                // Unlisted enum values, including values cast from integers, are handled like
                // SPAX_TYPE_UNKNOWN instead of throwing.
                default:
                    pmiAnnotation = new PmiAnnotationUnknown();
                    break;
            }

            // The private setters can be used here because the static factory is a member of
            // PmiAnnotation itself.
            pmiAnnotation.Id = id;
            pmiAnnotation.UnitScale = unitScale;
            pmiAnnotation.Name = name;
            pmiAnnotation.Type = type;
            pmiAnnotation.Hidden = hidden;
            // The origin is copied into a new three-element array, so the caller's array is not
            // shared. The third element is kept only when the input length is exactly 3 and is 0
            // otherwise. For example, {5, 7} becomes {5, 7, 0}, {1, 2, 3} stays {1, 2, 3}, and {1,
            // 2, 3, 4} becomes {1, 2, 0}. An input shorter than two elements throws
            // IndexOutOfRangeException, and a null input throws NullReferenceException.
            pmiAnnotation.Origin = new[] {origin[0], origin[1], origin.Length == 3 ? origin[2] : 0};
            pmiAnnotation.Orientation = orientation;
            pmiAnnotation.Angle = angle;
            pmiAnnotation.Depth = depth;
            pmiAnnotation.AnchorPosition = anchorPosition;
            pmiAnnotation.FrameType = frameType;

            return pmiAnnotation;
        }

        /// <summary>
        /// The reference cannot be reassigned from outside once the factory has set it.
        /// </summary>
        public int Id
        {
            get { return this.id; }
            private set { this.id = value; }
        }

        public double UnitScale
        {
            get { return this.unitScale; }
            private set { this.unitScale = value; }
        }

        public string Name
        {
            get { return this.name; }
            private set { this.name = value; }
        }

        public AnnotationType Type
        {
            get { return this.type; }
            private set { this.type = value; }
        }

        public bool Hidden
        {
            get { return this.hidden; }
            private set { this.hidden = value; }
        }

        /// <summary>
        /// The getter returns the internal array itself. Callers can still overwrite its elements,
        /// even though the setter is private.
        /// </summary>
        public double[] Origin
        {
            get { return this.origin; }
            private set { this.origin = value; }
        }

        public Orientation Orientation
        {
            get { return this.orientation; }
            private set { this.orientation = value; }
        }

        public double Angle
        {
            get { return this.angle; }
            private set { this.angle = value; }
        }

        public double Depth
        {
            get { return this.depth; }
            private set { this.depth = value; }
        }

        public AnchorPosition AnchorPosition
        {
            get { return this.anchorPosition; }
            private set { this.anchorPosition = value; }
        }

        public FrameType FrameType
        {
            get { return this.frameType; }
            private set { this.frameType = value; }
        }

        /// <summary>
        /// Returns the live list. AddLeader is just a shortcut for adding to it.
        /// </summary>
        public PmiLeadersList Leaders
        {
            get { return this.leaders; }
        }

        public PmiEntitiesIdsList EntitiesIds
        {
            get { return this.entitiesIds; }
        }

        public PmiAssociativeLinksList AssociativeLinks
        {
            get { return this.associativeLinks; }
        }

        /// <summary>
        /// Publicly writable, unlike the identity properties set by the factory.
        /// </summary>
        public bool IsValid
        {
            get { return this.valid; }
            set { this.valid = value; }
        }

        public AnnotationView AnnotationPlane
        {
            get { return this.annotationPlane; }
            set { this.annotationPlane = value; }
        }

        /// <summary>
        /// Appends the leader as given, with no null check, unlike AddPolylineList.
        /// </summary>
        public void AddLeader(PmiLeader leader)
        {
            this.leaders.Add(leader);
        }

        public bool RemoveText
        {
            get { return this.removeText; }
            set { this.removeText = value; }
        }

        public string TextToInsertAtStart
        {
            get { return this.textToInsertAtStart; }
            set { this.textToInsertAtStart = value; }
        }

        public string TextToInsertAtEnd
        {
            get { return this.textToInsertAtEnd; }
            set { this.textToInsertAtEnd = value; }
        }

        /// <summary>
        /// A null argument is silently ignored, so PolylineLists never gets a null entry through
        /// this method.
        /// </summary>
        public void AddPolylineList(PmiPolylineList polylineList)
        {
            if (polylineList != null)
                this.polylineLists.Add(polylineList);
        }

        public PmiPolylineLists PolylineLists
        {
            get { return this.polylineLists; }
        }

        public Pattern Pattern
        {
            get { return this.pattern; }
            set { this.pattern = value; }
        }

        public string FontName
        {
            get { return this.fontName; }
            set { this.fontName = value; }
        }
    }

    /// <summary>
    /// Created for SPAX_TYPE_UNKNOWN and for any type value the factory does not match. It adds
    /// nothing to the base class.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationUnknown : PmiAnnotation
    {
        public PmiAnnotationUnknown()
        {
        }
    }

    [Serializable]
    public sealed class PmiAnnotationBalloon : PmiAnnotation
    {
        public PmiAnnotationBalloon()
        {
        }
    }

    /// <summary>
    /// Created for AnnotationType.DatumFeature. Its only addition is a label, which starts out
    /// null.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationDatumFeature : PmiAnnotation
    {
        private string label;

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        public PmiAnnotationDatumFeature()
        {

        }
    }

    /// <summary>
    /// Created for SPAX_DatumFeature. FilledTriangle starts as true and the other two fields start
    /// at their defaults, null and 0.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationDatumFeatureSymbol : PmiAnnotation
    {
        private string label;
        private bool filledTriangle = true;
        private int datumFeatureID;
        public PmiAnnotationDatumFeatureSymbol()
        {
        }

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        public bool FilledTriangle
        {
            get { return this.filledTriangle; }
            set { this.filledTriangle = value; }
        }

        public int DatumFeatureID
        {
            get { return this.datumFeatureID; }
            set { this.datumFeatureID = value; }
        }
    }

    /// <summary>
    /// Created for DatumTargetPoint. It stores shape and hatch parameters as plain values, and no
    /// member here checks their ranges or how they depend on each other.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationDatumTargetPoint : PmiAnnotation
    {
        private DatumTargetPointType datumTargetPointType;
        private double pointSize;
        private double radius;
        private double width;
        private double height;
        private double rotation;
        private double hatchAngle;
        private double hatchSpacing;

        public DatumTargetPointType DatumTargetPointType
        {
            get { return this.datumTargetPointType; }
            set { this.datumTargetPointType = value; }
        }

        public double PointSize
        {
            get { return this.pointSize; }
            set { this.pointSize = value; }
        }

        public double Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }

        public double Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public double Rotation
        {
            get { return this.rotation; }
            set { this.rotation = value; }
        }

        public double HatchAngle
        {
            get { return this.hatchAngle; }
            set { this.hatchAngle = value; }
        }

        public double HatchSpacing
        {
            get { return this.hatchSpacing; }
            set { this.hatchSpacing = value; }
        }

        public PmiAnnotationDatumTargetPoint()
        {
        }
    }

    /// <summary>
    /// Created for DatumTargetCircle. It has the same three fields as PmiAnnotationDatumTargetLine,
    /// but the two types are separate and share no common base beyond PmiAnnotation.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationDatumTargetCircle : PmiAnnotation
    {
        private double pointSize;
        private double rotation;
        private bool showPoints;

        public double PointSize
        {
            get { return this.pointSize; }
            set { this.pointSize = value; }
        }

        public double Rotation
        {
            get { return this.rotation; }
            set { this.rotation = value; }
        }

        public bool ShowPoints
        {
            get { return this.showPoints; }
            set { this.showPoints = value; }
        }

        public PmiAnnotationDatumTargetCircle()
        {
        }
    }

    /// <summary>
    /// Created for DatumTargetLine. ShowPoints starts as false and the two sizes start at 0.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationDatumTargetLine : PmiAnnotation
    {
        private double pointSize;
        private double rotation;
        private bool showPoints;

        public double PointSize
        {
            get { return this.pointSize; }
            set { this.pointSize = value; }
        }

        public double Rotation
        {
            get { return this.rotation; }
            set { this.rotation = value; }
        }

        public bool ShowPoints
        {
            get { return this.showPoints; }
            set { this.showPoints = value; }
        }

        public PmiAnnotationDatumTargetLine()
        {
        }
    }

    /// <summary>
    /// Created for SPAX_DatumTarget. Both text fields start as empty strings rather than null,
    /// although the setters accept null.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationDatumTarget : PmiAnnotation
    {
        private string upperText = string.Empty;
        private string lowerText = string.Empty;

        /// <summary>
        /// IsDiameter reads and writes this flag, which starts as false.
        /// </summary>
        private bool bDiameter;
        public bool IsDiameter
        {
            get { return this.bDiameter; }
            set { this.bDiameter = value; }
        }

        public string UpperText
        {
            get { return this.upperText; }
            set { this.upperText = value; }
        }

        public string LowerText
        {
            get { return this.lowerText; }
            set { this.lowerText = value; }
        }

        public PmiAnnotationDatumTarget()
        {
        }
    }

    [Serializable]
    public sealed class PmiAnnotationFreeLeader : PmiAnnotation
    {
        public PmiAnnotationFreeLeader()
        {
        }
    }

    [Serializable]
    public sealed class PmiAnnotationText : PmiAnnotation
    {
        public PmiAnnotationText()
        {
        }
    }

    /// <summary>
    /// An immutable pair of a contour symbol and a finishing method. Values are set only through
    /// the public constructor. The private parameterless constructor leaves both at their defaults
    /// and cannot be called from outside the class.
    /// </summary>
    [Serializable]
    public sealed class WeldContour
    {
        private readonly ContourSymbol
            contour;

        private readonly FinishingSymbol
            method;

        private WeldContour()
        {
        }

        public WeldContour(ContourSymbol contour, FinishingSymbol method)
        {
            this.contour = contour;
            this.method = method;
        }

        public ContourSymbol Contour
        {
            get { return this.contour; }
        }

        public FinishingSymbol Method
        {
            get { return this.method; }
        }
    }

    /// <summary>
    /// Every dimension is stored as a string, so a value can carry text that is not a number. The
    /// end-of-line notes name what each field holds.
    /// </summary>
    [Serializable]
    public sealed class WeldDimensions
    {
        private readonly string main; // net section
        private readonly string longitudinal; // length
        private readonly string root; // preparation size
        private readonly string angle;
        private readonly string number;
        private readonly string secondaryFilletMain;
        private readonly string secondaryFilletLongitudinal;
        private readonly string depth; // net depth
        private readonly string isoStaggeredSecondaryLongitudinal;

        private WeldDimensions()
        {
        }

        /// <summary>
        /// Each null argument is replaced with string.Empty, so an instance built here never
        /// returns null from its getters. For example, passing ("5", null, ...) gives Main "5" and
        /// Longitudinal "".
        /// </summary>
        public WeldDimensions(string main, string longitudinal, string root, string angle, string number,
                              string secondaryFilletMain, string secondaryFilletLongitudinal, string depth,
                              string isoStaggeredSecondaryLongitudinal)
        {
            this.main = main ?? string.Empty;
            this.longitudinal = longitudinal ?? string.Empty;
            this.root = root ?? string.Empty;
            this.angle = angle ?? string.Empty;
            this.number = number ?? string.Empty;
            this.secondaryFilletMain = secondaryFilletMain ?? string.Empty;
            this.secondaryFilletLongitudinal = secondaryFilletLongitudinal ?? string.Empty;
            this.depth = depth ?? string.Empty;
            this.isoStaggeredSecondaryLongitudinal = isoStaggeredSecondaryLongitudinal ?? string.Empty;
        }

        public string Main
        {
            get { return this.main; }
        }

        public string Longitudinal
        {
            get { return this.longitudinal; }
        }

        public string Root
        {
            get { return this.root; }
        }

        public string Angle
        {
            get { return this.angle; }
        }

        public string Number
        {
            get { return this.number; }
        }

        public string SecondaryFilletMain
        {
            get { return this.secondaryFilletMain; }
        }

        public string SecondaryFilletLongitudinal
        {
            get { return this.secondaryFilletLongitudinal; }
        }

        public string Depth
        {
            get { return this.depth; }
        }

        public string IsoStaggeredSecondaryLongitudinal
        {
            get { return this.isoStaggeredSecondaryLongitudinal; }
        }
    }

    /// <summary>
    /// An immutable description of one weld. Unlike WeldDimensions, this constructor does no null
    /// replacement, so Removable, Contour or Dimensions can come back null.
    /// </summary>
    [Serializable]
    public sealed class Weld
    {
        private readonly JointReference
            location;

        private readonly WeldSymbol
            weldSymbol;

        private readonly WeldContour
            contour;

        private readonly WeldDimensions
            dimensions;

        private readonly string
            removable;

        private Weld()
        {
        }

        public Weld(JointReference location, WeldSymbol weldSymbol, WeldContour contour, WeldDimensions dimensions,
            string removable)
        {
            this.location = location;
            this.weldSymbol = weldSymbol;
            this.contour = contour;
            this.dimensions = dimensions;
            this.removable = removable;
        }

        public JointReference Location
        {
            get { return this.location; }
        }

        public WeldSymbol WeldSymbol
        {
            get { return this.weldSymbol; }
        }

        public WeldContour Contour
        {
            get { return this.contour; }
        }

        public WeldDimensions Dimensions
        {
            get { return this.dimensions; }
        }

        public string Removable
        {
            get { return this.removable; }
        }
    }

    /// <summary>
    /// Note that the constructor takes reference before mayBeOmitted, which is the reverse of the
    /// field declaration order. Callers passing positional booleans must follow the constructor's
    /// order.
    /// </summary>
    [Serializable]
    public sealed class ReferenceLineTail
    {
        private readonly string
            note;

        private readonly bool
            mayBeOmitted,
            reference;

        private ReferenceLineTail()
        {
        }

        /// <summary>
        /// Stores the arguments unchanged, and note may be null.
        /// </summary>
        public ReferenceLineTail(string note, bool reference, bool mayBeOmitted)
        {
            this.note = note;
            this.reference = reference;
            this.mayBeOmitted = mayBeOmitted;
        }

        public string Note
        {
            get { return this.note; }
        }

        public bool Reference
        {
            get { return this.reference; }
        }

        public bool MayBeOmitted
        {
            get { return this.mayBeOmitted; }
        }
    }

    /// <summary>
    /// Four independent flags set once through the constructor. Because they are positional
    /// booleans, swapping two arguments compiles without error but records different flags.
    /// </summary>
    [Serializable]
    public sealed class FieldWeld
    {
        private readonly bool
            on,
            autoPlacement,
            top,
            pointsRight;

        private FieldWeld()
        {
        }

        public FieldWeld(bool on, bool autoPlacement, bool top, bool pointsRight)
        {
            this.on = on;
            this.autoPlacement = autoPlacement;
            this.top = top;
            this.pointsRight = pointsRight;
        }

        public bool On
        {
            get { return this.on; }
        }

        public bool AutoPlacement
        {
            get { return this.autoPlacement; }
        }

        public bool Top
        {
            get { return this.top; }
        }

        public bool PointsRight
        {
            get { return this.pointsRight; }
        }
    }

    /// <summary>
    /// A mutable reference line. OtherSideAbove starts as true and the other flags start as false.
    /// The three Weld slots and Field, Tail and Staggered all start null, and any of them may be
    /// left empty.
    /// </summary>
    [Serializable]
    public sealed class ReferenceLine
    {
        private bool otherSideAbove=true, identificationLine, symmetrical, spacer, allAround;

        private Weld
            arrowSide,
            otherSide,
            noSideSignificance;

        private FieldWeld field;

        private ReferenceLineTail tail;

        private Stagger staggered;

        public Weld ArrowSide
        {
            get { return this.arrowSide; }
            set { this.arrowSide = value; }
        }

        public Weld OtherSide
        {
            get { return this.otherSide; }
            set { this.otherSide = value; }
        }

        public Weld NoSideSignificance
        {
            get { return this.noSideSignificance; }
            set { this.noSideSignificance = value; }
        }

        public bool IdentificationLine
        {
            get { return this.identificationLine; }
            set { this.identificationLine = value; }
        }

        public bool Symmetrical
        {
            get { return this.symmetrical; }
            set { this.symmetrical = value; }
        }

        public bool OtherSideAbove
        {
            get { return this.otherSideAbove; }
            set { this.otherSideAbove = value; }
        }

        public bool Spacer
        {
            get { return this.spacer; }
            set { this.spacer = value; }
        }

        public bool AllAround
        {
            get { return this.allAround; }
            set { this.allAround = value; }
        }

        public FieldWeld Field
        {
            get { return this.field; }
            set { this.field = value; }
        }

        public ReferenceLineTail Tail
        {
            get { return this.tail; }
            set { this.tail = value; }
        }

        public Stagger Staggered
        {
            get { return this.staggered; }
            set { this.staggered = value; }
        }
    }

    /// <summary>
    /// A typed list of reference lines. It adds no behaviour to List&lt;ReferenceLine&gt;.
    /// </summary>
    [Serializable]
    public sealed class ReferenceLineList : System.Collections.Generic.List<ReferenceLine>
    {
        public ReferenceLineList()
        {
        }
    }

    /// <summary>
    /// Created for SPAX_Welding. Its reference lines go into the readonly list, which callers fill
    /// through the property.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationWelding : PmiAnnotation
    {
        private readonly ReferenceLineList referenceLineList = new ReferenceLineList();

        public ReferenceLineList ReferenceLineList
        {
            get { return this.referenceLineList;}
        }

        public PmiAnnotationWelding()
        {
        }
    }

    /// <summary>
    /// Created for SPAX_Rough. The obtention type starts at SPAX_RO_NotDefined, while the
    /// applicability type starts at the enum's zero value because it has no initializer.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationRough : PmiAnnotation
    {
        private RoughnessObtentionType roughnessObtentionType =
            RoughnessObtentionType.SPAX_RO_NotDefined;
        private RoughnessApplicabilityType roughnessApplicabilityType;

        private bool allAroundSymbol;

        /// <summary>
        /// The field list is readonly and created with the instance, so RoughnessFields is never
        /// null.
        /// </summary>
        private readonly RoughnessFieldList roughnessFieldList = new RoughnessFieldList();

        public bool AllAroundSymbol
        {
            set { this.allAroundSymbol = value; }
            get { return this.allAroundSymbol; }
        }

        public RoughnessObtentionType RoughnessObtentionType
        {
            set { this.roughnessObtentionType = value; }
            get { return this.roughnessObtentionType; }
        }

        public RoughnessApplicabilityType RoughnessApplicabilityType
        {
            set { this.roughnessApplicabilityType = value; }
            get { return this.roughnessApplicabilityType; }
        }

        public RoughnessFieldList RoughnessFields
        {
            get { return this.roughnessFieldList; }
        }

        public PmiAnnotationRough()
        {
        }
    }

    /// <summary>
    /// One row of tolerance data. The datum reference list starts empty, but unlike the annotation
    /// collections it can be replaced, or set to null, through its setter.
    /// </summary>
    [Serializable]
    public sealed class FeatureControlFrame
    {
        private ToleranceType toleranceType;
        private ToleranceValueType diameterModifier;
        private string tolerance1;
        private string tolerance2;
        private DatumReferenceList datumReferenceList = new DatumReferenceList();

        public ToleranceType ToleranceType
        {
            get { return this.toleranceType; }
            set { this.toleranceType = value; }
        }

        public ToleranceValueType DiameterModifier
        {
            get { return this.diameterModifier; }
            set { this.diameterModifier = value; }
        }

        public string Tolerance1
        {
            get { return this.tolerance1; }
            set { this.tolerance1 = value; }
        }

        public string Tolerance2
        {
            get { return this.tolerance2; }
            set { this.tolerance2 = value; }
        }

        public DatumReferenceList DatumReferenceList
        {
            get { return this.datumReferenceList; }
            set { this.datumReferenceList = value; }
        }

        /// <summary>
        /// This is true only when all four conditions hold: the tolerance type is
        /// SPAX_TOLTYPE_UNKNOWN, both tolerance strings are null or empty, and there are no datum
        /// references. A fresh frame therefore reports true, while setting Tolerance1 to "0.1"
        /// makes it false. If DatumReferenceList has been set to null, reading Count throws
        /// NullReferenceException.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (ToleranceType == ToleranceType.SPAX_TOLTYPE_UNKNOWN && string.IsNullOrEmpty(this.Tolerance1) &&
                    string.IsNullOrEmpty(this.Tolerance2) && this.DatumReferenceList.Count == 0)
                    return true;
                return false;
            }
        }
    }// FeatureControlFrame

    /// <summary>
    /// Created for SPAX_GDT. The material condition, free state and tangent plane arrays each have
    /// two slots, as does FeatureControlFrames. IsComposite is stored on its own.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationGDT : PmiAnnotation
    {// GDT
        private double refinementToleranceValue;
        /// <summary>
        /// These readonly two-element arrays start zero-filled. The properties return them
        /// directly, so callers set values by index.
        /// </summary>
        private readonly double[] rateUnit1 = new double[2];
        private readonly double[] rateUnit2 = new double[2];
        private double projectedToleranceLength;
        private double profileShiftValue;
        private bool allAround;
        private string text = string.Empty;
        /// <summary>
        /// The same constant for every instance, exposed through TextDelimiter. Nothing in this
        /// class splits or joins Text with it.
        /// </summary>
        private const char gdtTextDelimiter = '◆';

        /// <summary>
        /// Both slots start at NoModifier. The property has no setter, but callers can overwrite
        /// the elements of the returned array.
        /// </summary>
        private ToleranceModifier[] materialCondition = {
                                                      ToleranceModifier.SPAX_MaterialCondition_NoModifier,
                                                      ToleranceModifier.SPAX_MaterialCondition_NoModifier};

        /// <summary>
        /// Both slots start at NotFree and can be changed element by element through the FreeState
        /// property.
        /// </summary>
        private ToleranceModifier[] freeState = {
                                              ToleranceModifier.SPAX_FreeState_NotFree,
                                              ToleranceModifier.SPAX_FreeState_NotFree
                                          };

        /// <summary>
        /// Unlike the two arrays above, this field is readonly, though its elements stay writable
        /// through TangentPlane.
        /// </summary>
        private readonly ToleranceModifier[] tangentPlane =
            new ToleranceModifier[2] {ToleranceModifier.SPAX_TangentPlane_NotTangent,
        ToleranceModifier.SPAX_TangentPlane_NotTangent};

        /// <summary>
        /// Two blank frames are created up front, so both slots are non-null and both report
        /// IsEmpty as true until they are filled in.
        /// </summary>
        private FeatureControlFrame[] featureControlFrames = {
                                                          new FeatureControlFrame(),
                                                          new FeatureControlFrame()
                                                      };

        private bool isComposite;

        public double RefinementToleranceValue
        {
            set { this.refinementToleranceValue = value; }
            get { return this.refinementToleranceValue; }
        }

        public double[] RateUnit1
        {
            get { return this.rateUnit1; }
        }

        public double[] RateUnit2
        {
            get { return this.rateUnit2; }
        }

        public double ProjectedToleranceLength
        {
            set { this.projectedToleranceLength = value; }
            get { return this.projectedToleranceLength; }
        }

        public double ProfileShiftValue
        {
            set { this.profileShiftValue = value; }
            get { return this.profileShiftValue; }
        }

        public bool AllAround
        {
            set { this.allAround = value; }
            get { return this.allAround; }
        }

        public string Text
        {
            set { this.text = value; }
            get { return this.text; }
        }

        public char TextDelimiter
        {
            get { return gdtTextDelimiter; }
        }

        public bool IsComposite
        {
            set { this.isComposite = value; }
            get { return this.isComposite; }
        }

        public ToleranceModifier[] MaterialCondition
        {
            get { return this.materialCondition; }
        }

        public ToleranceModifier[] FreeState
        {
            get { return this.freeState; }
        }

        public ToleranceModifier[] TangentPlane
        {
            get { return this.tangentPlane; }
        }

        public FeatureControlFrame[] FeatureControlFrames
        {
            get { return this.featureControlFrames; }
        }
    }// PmiAnnotationGDT

    /// <summary>
    /// Created for SPAX_Table. It adds nothing to the base class, so table content is carried only
    /// in the inherited text list and base properties.
    /// </summary>
    [Serializable]
    public sealed class PmiAnnotationTable : PmiAnnotation
    {
        public PmiAnnotationTable()
        {
        }
    }
}
