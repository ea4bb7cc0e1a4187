namespace OblaLio.Pmi
{
    /// <summary>
    /// No member is 0, so default(AnchorPosition) or an unset field holds an unnamed value, and
    /// Enum.IsDefined returns false for it. Values run down each column: 1-3 left, 4-6 center, 7-9
    /// right. (value - 1) / 3 gives the column 0-2 and (value - 1) % 3 the row from top, so 8 gives
    /// column 2, row 1, middle right.
    /// </summary>
    public enum AnchorPosition
    {
        SPAX_TOP_LEFT = 1,
        SPAX_MIDDLE_LEFT = 2,
        SPAX_BOTTOM_LEFT = 3,
        SPAX_TOP_CENTER = 4,
        SPAX_MIDDLE_CENTER = 5,
        SPAX_BOTTOM_CENTER = 6,
        SPAX_TOP_RIGHT = 7,
        SPAX_MIDDLE_RIGHT = 8,
        SPAX_BOTTOM_RIGHT = 9
    }

    /// <summary>
    /// The last five members, 0xf to 0x14, have no SPAX_ prefix; 0x0 is the unknown type and the
    /// default value.
    /// </summary>
    public enum AnnotationType
    {
        SPAX_TYPE_UNKNOWN = 0x0,
        SPAX_Balloon = 0x1,
        SPAX_DatumFeature = 0x2,
        SPAX_DatumTarget = 0x3,
        SPAX_Text = 0x4,
        SPAX_Welding = 0x5,
        SPAX_Rough = 0x6,
        SPAX_GDT = 0x7,
        SPAX_Table = 0x8,
        SPAX_Dimension = 0x9,
        SPAX_VisuDimension = 0xa,
        SPAX_FlagNote = 0xb,
        SPAX_NOA = 0xc,
        SPAX_Hole = 0xd,
        SPAX_SpotWeld = 0xe,
        DatumTargetPoint = 0xf,
        DatumTargetCircle = 0x10,
        DatumTargetLine = 0x11,
        FreeLeader = 0x12,
        /// <summary>
        /// DatumFeature (0x13) is a separate value from SPAX_DatumFeature (0x2), so code matching
        /// datum features has to handle both.
        /// </summary>
        DatumFeature = 0x13,
        Block = 0x14,
    }

    public enum ArrowSymbol
    {
        SPAX_NOTUSED = 0,
        SPAX_CROSS = 1,
        SPAX_PLUS = 2,
        SPAX_CONCENTRIC = 3,
        SPAX_COINCIDENT = 4,
        SPAX_FULLCIRCLE = 5,
        SPAX_FULLSQUARE = 6,
        SPAX_STAR = 7,
        SPAX_DOT = 8,
        SPAX_SMALLDOT = 9,
        SPAX_MISC1 = 10,
        SPAX_MISC2 = 11,
        SPAX_FULLCIRCLE2 = 12,
        SPAX_FULLSQUARE2 = 13,
        SPAX_OPEN_ARROW = 14,
        SPAX_UNFILLED_ARROW = 15,
        SPAX_BLANKED_ARROW = 16,
        SPAX_FILLED_ARROW = 17,
        SPAX_UNFILLED_CIRCLE = 18,
        SPAX_BLANKED_CIRCLE = 19,
        SPAX_FILLED_CIRCLE = 20,
        SPAX_CROSSED_CIRCLE = 21,
        SPAX_BLANKED_SQUARE = 22,
        SPAX_FILLED_SQUARE = 23,
        SPAX_BLANKED_TRIANGLE = 24,
        SPAX_FILLED_TRIANGLE = 25,
        SPAX_MANIPULATOR_SQUARE = 26,
        SPAX_MANIPULATOR_DIAMOND = 27,
        SPAX_MANIPULATOR_CIRCLE = 28,
        SPAX_MANIPULATOR_TRIANGLE = 29,
        SPAX_DOUBLE_OPEN_ARROW = 30,
        SPAX_WAVE = 31,
    }

    /// <summary>
    /// Values 0 to 7 are consecutive, and 0 is unknown and the default.
    /// </summary>
    public enum AssociativeProjectionMode
    {
        SPAX_Assoc_UnKnown = 0,
        SPAX_Assoc_Contour = 1,
        SPAX_Assoc_ExtensionLine = 2,
        SPAX_Assoc_DimensionLine = 3,
        SPAX_Assoc_DimensionValue = 4,
        SPAX_Assoc_OnDimensionLine = 5,
        SPAX_Assoc_OnDimensionLineTwoPart = 6,
        SPAX_Assoc_AlignedOnDimensionLine = 7,
    }

    public enum AssociativeType
    {
        /// <summary>
        /// Unknown is 1 here but 0 in AssociativeProjectionMode, so an integer cast between the two
        /// enums does not map unknown to unknown. No member is 0, so default(AssociativeType) has
        /// no name.
        /// </summary>
        SPAX_Assoc_UnKnown = 1,
        SPAX_Assoc_Position = 2,
        SPAX_Assoc_Orientation = 3,
    }

    public enum ContourSymbol
    {
        None = 0,
        FlushOrFlat = 1,
        Convex = 2,
        Concave = 3,
        ISO = 4,
        /// <summary>
        /// SmoothBlended and ISO share the value 4. They compare equal, a switch cannot list both
        /// as case labels, and ToString or Enum.GetName on 4 may return either name.
        /// </summary>
        SmoothBlended = 4,
    }

    // Summary:
    //     Provides the three different datum target geometric point shape types.
    public enum DatumTargetPointType
    {
        //
        // Summary:
        //     Point type.
        Point = 0,
        //
        // Summary:
        //     Circular type.
        Circular = 1,
        //
        // Summary:
        //     Rectangular type.
        Rectangular = 2
    }

    public enum DimensionMainType
    {
        None = 0,
        Basic = 1,
        Reference = 2,
        Tolerance = 3,
        CoordDim = 4,
    }

    public enum DimensionToleranceType
    {
        None = 0,
        Basic = 1,
        Limits = 2,
        PlusMinus = 3,
        PlusMinusSymmetric = 4,
        Min = 5,
        Max = 6,
    }

    /// <summary>
    /// The default value 0 is SPAX_Distance, so an unset field reads as a distance dimension rather
    /// than SPAX_No_Dim, which is 20.
    /// </summary>
    public enum DimensionType
    {
        SPAX_Distance = 0,
        SPAX_DistanceOffset = 1,
        SPAX_Length = 2,
        SPAX_LengthCurvilinear = 3,
        SPAX_Angle = 4,
        SPAX_Radius = 5,
        SPAX_RadiusTangent = 6,
        SPAX_RadiusCylinder = 7,
        SPAX_RadiusEdge = 8,
        SPAX_Diameter = 9,
        SPAX_DiameterTangent = 10,
        SPAX_DiameterCylinder = 11,
        SPAX_DiameterEdge = 12,
        SPAX_DiameterCone = 13,
        SPAX_Chamfer = 14,
        SPAX_Slope = 15,
        SPAX_DimGDT = 16,
        SPAX_DimDatumFeature = 17,
        SPAX_DimDatumTarget = 18,
        SPAX_DimBalloon = 19,
        SPAX_No_Dim = 20,
        SPAX_AngleArc = 21,
        SPAX_LengthCircular = 22,
        SPAX_Fillet = 23,
        SPAX_CoordDimension_2D = 24,
        SPAX_CoordDimension_3D = 25
    }

    public enum DimensionUnit
    {
        SPAX_DimUnitNone = 0,
        SPAX_DimUnitMM = 1,
        SPAX_DimUnitINCH = 2,
        SPAX_DimUnitMETER = 3,
        SPAX_DimUnitCM = 4,
        SPAX_DimUnitKM = 5,
        SPAX_DimUnitFOOT = 6,
        SPAX_DimUnitF_I_F64 = 7,
        SPAX_DimUnitF_I_F16 = 8,
        SPAX_DimUnitF_I_DEC = 9,
        /// <summary>
        /// Values 10 to 14 are the angle units and 0 means no unit, so a range check on the value
        /// separates angle units from the rest.
        /// </summary>
        SPAX_DimUnitDEGREE = 10,
        SPAX_DimUnitMINUTE = 11,
        SPAX_DimUnitSECOND = 12,
        SPAX_DimUnitRADIAN = 13,
        SPAX_DimUnitGRADE = 14
    }

    public enum FinishingSymbol
    {
        None = 0,
        Chipping = 1,
        Grinding = 2,
        Hammering = 3,
        Machining = 4,
        Planishing = 5,
        Rolling = 6,
        Unspecified = 7
    }

    /// <summary>
    /// Numbering starts at 1, so default(FontType) is 0 and names no font.
    /// </summary>
    public enum FontType
    {
        SPAXPMISimplex = 1,
        SPAXPMIDin = 2,
        SPAXPMIMilitary = 3,
        SPAXPMIISO = 4,
        SPAXPMILightline = 5,
        SPAXPMIIGES_1001 = 6,
        SPAXPMICentury = 7,
        SPAXPMIIGES_1002 = 8,
        SPAXPMIIGES_1003 = 9
    }

    /// <summary>
    /// 0 is SPAX_NONE, so an unset field means no frame.
    /// </summary>
    public enum FrameType
    {
        SPAX_NONE = 0,
        SPAX_RECTANGLE = 1,
        SPAX_SQUARE = 2,
        SPAX_CIRCLE = 3,
        SPAX_SCORED_CIRCLE = 4,
        SPAX_DIAMOND = 5,
        SPAX_TRIANGLE = 6,
        SPAX_RIGHT_FLAG = 7,
        SPAX_LEFT_FLAG = 8,
        SPAX_BOTH_FLAG = 9,
        SPAX_OBLONG = 10,
        SPAX_ELLIPSE = 11,
        SPAX_RIGHT_OBLONG = 12,
        SPAX_LEFT_OBLONG = 13,
        SPAX_STICKING = 14,
        SPAX_SET = 15,
        SPAX_FIXED_SUPPORT = 16,
        SPAX_NOTA = 17,
        SPAX_SYMPART = 18,
        SPAX_SYMSET = 19,
        SPAX_SCORED_RECTANGLE = 20,
        SPAX_PARALLELOGRAM = 21,
        /// <summary>
        /// Each SPAX_FIX_ member is its plain counterpart plus 21. For example, SPAX_RECTANGLE 1
        /// pairs with SPAX_FIX_RECTANGLE 22, and SPAX_PARALLELOGRAM 21 pairs with
        /// SPAX_FIX_PARALLELOGRAM 42. Members from SPAX_CUSTOM on are outside this pairing.
        /// </summary>
        SPAX_FIX_RECTANGLE = 22,
        SPAX_FIX_SQUARE = 23,
        SPAX_FIX_CIRCLE = 24,
        SPAX_FIX_SCORED_CIRCLE = 25,
        SPAX_FIX_DIAMOND = 26,
        SPAX_FIX_TRIANGLE = 27,
        SPAX_FIX_RIGHT_FLAG = 28,
        SPAX_FIX_LEFT_FLAG = 29,
        SPAX_FIX_BOTH_FLAG = 30,
        SPAX_FIX_OBLONG = 31,
        SPAX_FIX_ELLIPSE = 32,
        SPAX_FIX_RIGHT_OBLONG = 33,
        SPAX_FIX_LEFT_OBLONG = 34,
        SPAX_FIX_STICKING = 35,
        SPAX_FIX_SET = 36,
        SPAX_FIX_FIXED_SUPPORT = 37,
        SPAX_FIX_NOTA = 38,
        SPAX_FIX_SYMPART = 39,
        SPAX_FIX_SYMSET = 40,
        SPAX_FIX_SCORED_RECTANGLE = 41,
        SPAX_FIX_PARALLELOGRAM = 42,
        SPAX_CUSTOM = 43,
        RIGHTPARALLELOGRAM = 44,
        LEFTPARALLELOGRAM = 45,
        OCTAGON = 46,
        PENTAGON = 47,
        HEXAGON = 48
    }

    public enum JointReference
    {
        None = 0,
        ArrowSide = 1,
        OtherSide = 2,
        NoSideSignificance = 3
    }

    // Summary:
    //     Provides the five different standardized closed dimension ending style values.
    public enum LeaderTerminatorFillStyle
    {
        //
        // Summary:
        //     Default state, which will flip between others.
        Default = 0,
        //
        // Summary:
        //     Open arrow dimension ending style.
        Open = 1,
        //
        // Summary:
        //     Closed arrow dimension ending style.
        Closed = 2,
        //
        // Summary:
        //     Filled arrow dimension ending style.
        Filled = 3,
        //
        // Summary:
        //     Open, blanked arrow dimension ending style.
        ClosedBlank = 4
    }

    // Summary:
    //     Provides the three positional values for dimension ending symbol placement.
    public enum LeaderTerminatorPosition
    {
        //
        // Summary:
        //     Allow the positioning tool to determine symbol placement.
        Smart = 0,
        //
        // Summary:
        //     Position the dimension ending inside the dimension line.
        InsideDimensionLine = 1,
        //
        // Summary:
        //     Position the dimension ending outside the dimension line.
        OutsideDimensionLine = 2
    }

    // Summary:
    //     Provides the five standardized dimension ending styles.
    public enum LeaderTerminatorShape
    {
        //
        // Summary:
        //     No special style.
        None = 0,
        //
        // Summary:
        //     Smart positioning will be used to find the best solution.
        Smart = 1,
        //
        // Summary:
        //     Arrow dimension setting.
        Arrow = 2,
        //
        // Summary:
        //     Circle dimension setting.
        Circle = 3,
        //
        // Summary:
        //     Oblique dimension setting.
        Oblique = 4
    }

    // Summary:
    //     Provides five different alignment of callout view orientation used by the positioning
    //     tools
    public enum Orientation
    {
        //
        // Summary:
        //     Horizontal text placement.
        SPAX_Horizontal = 0,
        //
        // Summary:
        //     Vertical text placement.
        SPAX_Vertical = 1,
        //
        // Summary:
        //     Aligned parallel to the extension line.
        SPAX_Parallel = 2,
        //
        // Summary:
        //     Align perpendicular to the extension line.
        SPAX_Perpandicular = 3,
        //
        // Summary:
        //     Align as the angle dimension would be.
        SPAX_DimAngle = 4
    }

    /// <summary>
    /// 0 marks an unsupported value, so an unset field reads as unsupported rather than as a
    /// surface scope.
    /// </summary>
    public enum RoughnessApplicabilityType
    {
        SPAX_RA_UnSupported = 0,
        SPAX_RA_SpecifiedSurfaceOnly = 1,
        SPAX_RA_AllPartSurfaces = 2,
        SPAX_RA_BasicSurface = 3
    }

    /// <summary>
    /// 0 marks an unsupported value, so an unset field reads as unsupported rather than as
    /// SPAX_RO_NotDefined, which is 1.
    /// </summary>
    public enum RoughnessObtentionType
    {
        SPAX_RO_UnSupported = 0,
        SPAX_RO_NotDefined = 1,
        SPAX_RO_MachiningMandatory = 2,
        SPAX_RO_MachiningForbidden = 3
    }

    public enum Stagger
    {
        None = 0,
        Left = 1,
        Right = 2,
        ISO = 3,
    }

    /// <summary>
    /// Values are consecutive rather than bit flags, so one field holds exactly one modifier and
    /// values cannot be combined with |. Groups run 1-5 material condition, 6-8 tangent plane, 9-11
    /// free state and 12 statistical.
    /// </summary>
    public enum ToleranceModifier
    {
        // Summary:
        //     No modifier is used.
        SPAX_NoModifier = 0,
        //
        // Summary:
        //     Notate if material condition is not available.
        SPAX_MaterialCondition_Unsupported = 1,
        //
        // Summary:
        //     Notate if material condition is none.
        SPAX_MaterialCondition_NoModifier = 2,
        //
        // Summary:
        //     Notate if material condition is maximum.
        SPAX_MaterialCondition_Maximum = 3,
        //
        // Summary:
        //     Notate if material condition is least.
        SPAX_MaterialCondition_Least = 4,
        //
        // Summary:
        //     Notate if material condition is regradless of feature size.
        SPAX_MaterialCondition_RegardlessOfFeatureSize = 5,
        //
        // Summary:
        //     Notate if tangent plane is not supported.
        SPAX_TangentPlane_Unsupported = 6,
        //
        // Summary:
        //     Notate if tangent plane is not tangent.
        SPAX_TangentPlane_NotTangent = 7,
        //
        // Summary:
        //     Notate if tangent plane is tangent.
        SPAX_TangentPlane_Tangent = 8,
        //
        // Summary:
        //     Notate that free state is not supported.
        SPAX_FreeState_Unsupported = 9,
        //
        // Summary:
        //     If it is a free state.
        SPAX_FreeState_Free = 10,
        //
        // Summary:
        //     If it is not a free state.
        SPAX_FreeState_NotFree = 11,
        //
        // Summary:
        //     If it is statistical state.
        SPAX_Statistical_Symbol = 12
    }

    /// <summary>
    /// Values are grouped by the name prefixes: 1-6 form, 7-9 orientation, 10-15 location and 16-17
    /// runout. A category can be found by range check, and 0 is unknown.
    /// </summary>
    public enum ToleranceType
    {
        // Summary:
        //     Enumerator for type unknown.
        SPAX_TOLTYPE_UNKNOWN = 0,
        //
        // Summary:
        //     Form Straightness.
        SPAX_Form_Straightness = 1,
        //
        // Summary:
        //     Form Flatness.
        SPAX_Form_Flatness = 2,
        //
        // Summary:
        //     Form Circularity.
        SPAX_Form_Circularity = 3,
        //
        // Summary:
        //     Form Cylindricity.
        SPAX_Form_Cylindricity = 4,
        //
        // Summary:
        //     Form ProfileAnyLine.
        SPAX_Form_ProfileAnyLine = 5,
        //
        // Summary:
        //     Form ProfileAnySurface.
        SPAX_Form_ProfileAnySurface = 6,
        //
        // Summary:
        //     Orientation Parallelism.
        SPAX_Orientation_Parallelism = 7,
        //
        // Summary:
        //     Orientation Perpendicularity.
        SPAX_Orientation_Perpendicularity = 8,
        //
        // Summary:
        //     Orientation Angularity.
        SPAX_Orientation_Angularity = 9,
        //
        // Summary:
        //     Location TruePosition.
        SPAX_Location_TruePosition = 10,
        //
        // Summary:
        //     Location Concentricity.
        SPAX_Location_Concentricity = 11,
        //
        // Summary:
        //     Location Coaxiality.
        SPAX_Location_Coaxiality = 12,
        //
        // Summary:
        //     Location Symmetry.
        SPAX_Location_Symmetry = 13,
        //
        // Summary:
        //     Location PositionOfAnyLine.
        SPAX_Location_PositionOfAnyLine = 14,
        //
        // Summary:
        //     Location PositionOfASurface.
        SPAX_Location_PositionOfASurface = 15,
        //
        // Summary:
        //     Runout Circular.
        SPAX_RunOut_Circular = 16,
        //
        // Summary:
        //     Runout Total.
        SPAX_RunOut_Total = 17
    }

    public enum ToleranceValueType
    {
        SPAX_ValueType_None = 0,
        SPAX_ValueType_Diameter = 1,
        SPAX_ValueType_Radius = 2,
        SPAX_ValueType_Spherical = 3,
    }

    /// <summary>
    /// Numbering differs from DimensionUnit: millimeter is 4 here but SPAX_DimUnitMM is 1, so
    /// moving between the two enums needs an explicit mapping, not a cast.
    /// </summary>
    public enum Unit
    {
        spaxUnit_unknown = 0,
        spaxUnit_model_unit = 1,
        spaxUnit_nanometer = 2,
        spaxUnit_micrometer = 3,
        spaxUnit_millimeter = 4,
        spaxUnit_centimeter = 5,
        spaxUnit_decimeter = 6,
        spaxUnit_meter = 7,
        spaxUnit_inch = 8,
        spaxUnit_foot = 9,
        /// <summary>
        /// Hex 0xa to 0xd are 10 to 13, continuing the sequence after foot at 9.
        /// </summary>
        spaxUnit_mile = 0xa,
        spaxUnit_km = 0xb,
        spaxUnit_milliinch = 0xc,
        spaxUnit_microinch = 0xd,
    }

    /// <summary>
    /// Provides the titles of different weld annotation symbols.
    /// </summary>
    /// <bestpractice>You must always use weld symbol enum values to instantiate a weld annotation.</bestpractice>
    public enum WeldSymbol
    {
        /// <summary>
        /// 0 is None and the other values sit in two blocks, 10000-10024 and 20001-20021. value /
        /// 10000 gives 1 or 2 to tell the blocks apart; 10000 belongs to the first block and 20000
        /// is unused.
        /// </summary>
        None = 0,
        GrooveWeldSizeJointGeometryNotSpecified = 10000,
        GrooveSquare = 10001,
        GrooveScarf = 10002,
        GrooveV = 10003,
        GrooveBevel = 10004,
        GrooveU = 10005,
        GrooveJ = 10006,
        GrooveFlareV = 10007,
        GrooveFlareBevel = 10008,
        Fillet = 10009,
        Plug = 10010,
        Slot = 10011,
        Stud = 10012,
        SpotOrProjection = 10013,
        Seam = 10014,
        BackOrBacking = 10015,
        Surfacing = 10016,
        Edge = 10017,
        GrooveSquareWithSecondaryFillet = 10018,
        GrooveBevelWithSecondaryFillet = 10019,
        GrooveJWithSecondaryFillet = 10020,
        GrooveFlareBevelWithSecondaryFillet = 10021,
        MeltThrough = 10022,
        ConsumableInsert = 10023,
        Backing = 10024,

        /// <summary>
        /// This block starts at 20001, not 20000, so its offset from the block base is 1-based.
        /// </summary>
        ButtWeld = 20001,
        SquareButtWeld = 20002,
        SingleVButtWeld = 20003,
        SingleBevelButtWeld = 20004,
        SingleVButtWeldWithBroadRootFace = 20005,
        SingleBevelButtWeldWithBroadRootFace = 20006,
        SingleUButtWeld = 20007,
        SingleJButtWeld = 20008,
        BackingRun = 20009,
        FilletWeld = 20010,
        PlugWeld = 20011,
        SpotWeld = 20012,
        SeamWeld = 20013,
        SteepFlankedSingleVButtWeld = 20014,
        SteepFlankedSingleBevelButtWeld = 20015,
        EdgeWeld = 20016,
        SurfacingWeld = 20017,
        SurfaceJoint = 20018,
        InclinedJoint = 20019,
        FoldJoint = 20020,
        BackingStripUsed = 20021,
    }
}
