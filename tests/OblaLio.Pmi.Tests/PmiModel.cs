/*
 * Builds the shared test model. Create makes one annotation through the library's factory, fixing
 * every argument except id, type, hidden flag and origin. Fill adds one set holding one view to
 * the given list. The view gets an annotation for each AnnotationType value plus one of type 99,
 * each carrying text, a leader, polylines, links and a pattern, with type-specific parts from
 * AddParts. Fill takes the set list and two adder callbacks rather than a keeper, so the same
 * model can be put into a PmiImporter or a PmiExporter. PmiTests checks ids, counts and values
 * that come from the choices made here.
 */
using System;
using System.Collections.Generic;
using OblaLio.Pmi;

namespace OblaLio.Pmi.Tests
{
    // Builds one model holding an annotation of every type, with its parts, for the compose and round-trip tests.
    internal static class PmiModel
    {
        /// <summary>
        /// Unit scale, name, orientation, angle, depth, anchor and frame are fixed so
        /// CreatePmiAnnotationSetsItsFieldsAndMakesA2DOrigin3D can check each one. The name is "A"
        /// plus the id, so id 7 gives "A7". The class of the returned object depends on type.
        /// </summary>
        public static PmiAnnotation Create(int id, AnnotationType type, bool hidden, double[] origin)
        {
            return PmiAnnotation.CreatePmiAnnotation(id, 0.001, "A" + id, type, hidden, origin,
                Orientation.SPAX_Parallel, 0.5, 0.25, AnchorPosition.SPAX_BOTTOM_RIGHT, FrameType.SPAX_CIRCLE);
        }

        /// <summary>
        /// The sets list ends up with exactly one AnnotationSet. The callbacks receive four
        /// reference geometries and three custom properties, in the order that the round-trip
        /// assertions index them.
        /// </summary>
        public static void Fill(List<AnnotationSet> sets, Action<PmiReferenceGeometry> addReferenceGeometry,
            Action<CustomUserProperty> addCustomUserProperty)
        {
            var view = new AnnotationView(new double[] { 1, 2, 3 }, new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 },
                "Front", false, true);
            var set = new AnnotationSet();
            set.Add(view);
            sets.Add(set);

            // Each id is the enum value plus 100, and the text is "T" plus the value. With the ids
            // the tests read, SPAX_Dimension gets 109 and "T9", SPAX_GDT 107, SPAX_Welding 105,
            // SPAX_Rough 106 and Block 120.
            foreach (AnnotationType type in Enum.GetValues(typeof(AnnotationType)))
            {
                // Only the SPAX_Text annotation is hidden. The 2D origin {4, 5} is expected back
                // from the factory as {4, 5, 0}.
                var annotation = Create((int)type + 100, type, type == AnnotationType.SPAX_Text, new double[] { 4, 5 });
                // The table annotation is the only one marked invalid, so both valid and invalid
                // annotations go through save and load.
                annotation.IsValid = type != AnnotationType.SPAX_Table;
                // The annotation points back at the view that also holds it, and the round trip
                // checks with Assert.Same that this shared reference survives.
                annotation.AnnotationPlane = view;
                annotation.Add(new AnnotationText("T" + (int)type, FontType.SPAXPMIISO, "Arial", false, true, false,
                    false, false, false, 1, 0, 0.0035, new double[] { 0, 0, 0, 1 }));
                var leader = new PmiLeader();
                // A 2D leader point; ComposeTheModel and AssertModel expect it back as {6, 7, 0}.
                leader.Add(new double[] { 6, 7 });
                leader.Arrow = new Arrow(2, 1, LeaderTerminatorFillStyle.Filled, LeaderTerminatorShape.Arrow);
                annotation.AddLeader(leader);
                var polylineList = new PmiPolylineList(3);
                var polyline = new PmiPolyline();
                polyline.Add(new double[] { 0, 0, 0 });
                polyline.Add(new double[] { 1, 1, 0 });
                polylineList.Add(polyline);
                annotation.AddPolylineList(polylineList);
                // A null polyline list is passed after the real one. ComposeTheModel still expects
                // PolylineLists to hold a single entry.
                annotation.AddPolylineList(null);
                annotation.EntitiesIds.Add("face" + (int)type);
                annotation.AssociativeLinks.Add(new PmiAssociativeLink(9, AssociativeType.SPAX_Assoc_Position,
                    AssociativeProjectionMode.SPAX_Assoc_Contour));
                // The pattern member names the same face id that is added to EntitiesIds.
                // AssertModel reads it back through dimension.Pattern.Single().Single().
                var member = new PatternMember(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 10, 0, 0 });
                member.Add("face" + (int)type);
                annotation.Pattern = new Pattern { member };
                annotation.FontName = "Arial";
                annotation.TextToInsertAtStart = "<";
                annotation.TextToInsertAtEnd = ">";
                AddParts(annotation);
                view.Add(annotation);
            }
            // Its type lies outside the named enum values, as the tests count them. The tests
            // expect it to become PmiAnnotationUnknown and the view to hold one annotation more
            // than the enum has values.
            view.Add(Create(99, (AnnotationType)99, false, new double[] { 0, 0, 0 }));

            // The order is coordinate system, plane, axis, point. AssertModel checks the types in
            // this order and reads indexes 2 and 3.
            addReferenceGeometry(new PmiCoordinateSystem(1, "CS", false, new double[] { 0, 0, 0 },
                new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }));
            addReferenceGeometry(new PmiReferencePlane(2, "Plane", false, new double[] { 0, 0, 0 },
                new double[] { 1, 0, 0 }, new double[] { 1, 1, 0 }, new double[] { 0, 1, 0 }));
            addReferenceGeometry(new PmiReferenceAxis(3, "Axis", false, new double[] { 0, 0, 0 },
                new double[] { 0, 0, 1 }, false, true));
            addReferenceGeometry(new PmiReferencePoint(4, "Point", false, new double[] { 1, 2, 3 }));
            // Checked, Mass and Material are added in this order; ComposeTheModel appends Released
            // after them and compares the names in sequence.
            addCustomUserProperty(new CustomUserBoolProperty("Checked", true));
            addCustomUserProperty(new CustomUserNumberProperty("Mass", 1.5));
            addCustomUserProperty(new CustomUserTextProperty("Material", "Steel"));
        }

        /// <summary>
        /// Each block uses an as-cast and runs only when the annotation is of that class or derives
        /// from it. One annotation can therefore take more than one block.
        /// </summary>
        private static void AddParts(PmiAnnotation annotation)
        {
            var gdt = annotation as PmiAnnotationGDT;
            if (gdt != null)
            {
                // Only frame 0 is filled, so ComposeTheModel and AssertModel can check that frame
                // 1 stays empty.
                gdt.FeatureControlFrames[0].ToleranceType = ToleranceType.SPAX_Location_TruePosition;
                gdt.FeatureControlFrames[0].Tolerance1 = "0.1";
                gdt.FeatureControlFrames[0].DatumReferenceList.Add(new DatumReference("A"));
                gdt.MaterialCondition[0] = ToleranceModifier.SPAX_MaterialCondition_Maximum;
            }
            var welding = annotation as PmiAnnotationWelding;
            if (welding != null)
            {
                // The second WeldDimensions argument "50" is what AssertModel reads back as
                // Longitudinal.
                welding.ReferenceLineList.Add(new ReferenceLine
                {
                    ArrowSide = new Weld(JointReference.ArrowSide, WeldSymbol.Fillet,
                        new WeldContour(ContourSymbol.Convex, FinishingSymbol.Grinding),
                        new WeldDimensions("5", "50", null, null, "2", null, null, null, null), "R"),
                    Field = new FieldWeld(true, false, true, false),
                    Tail = new ReferenceLineTail("note", true, false),
                    Staggered = Stagger.Left
                });
            }
            var rough = annotation as PmiAnnotationRough;
            if (rough != null)
            {
                rough.RoughnessFields.Add(new RoughnessNote("Ra 3.2"));
                rough.RoughnessObtentionType = RoughnessObtentionType.SPAX_RO_MachiningMandatory;
            }
            var dimension = annotation as PmiAnnotationDimension;
            if (dimension != null)
            {
                dimension.Value = 42.5;
                dimension.DimensionType = DimensionType.SPAX_Diameter;
                dimension.ToleranceUpperStr = "+0.1";
                dimension.Arrow1 = new Arrow(3, 1, LeaderTerminatorFillStyle.Open, LeaderTerminatorShape.Arrow);
            }
            var target = annotation as PmiAnnotationDatumTarget;
            if (target != null)
            {
                target.UpperText = "8";
                target.LowerText = "A1";
            }
            var targetPoint = annotation as PmiAnnotationDatumTargetPoint;
            if (targetPoint != null)
            {
                targetPoint.DatumTargetPointType = DatumTargetPointType.Circular;
                targetPoint.Radius = 2;
            }
            var symbol = annotation as PmiAnnotationDatumFeatureSymbol;
            if (symbol != null)
            {
                symbol.Label = "A";
                symbol.DatumFeatureID = 7;
            }
            var block = annotation as PmiAnnotationBlockInstance;
            if (block != null)
            {
                // This Origin belongs to the block type. AssertModel reads {10, 20, 30} through it
                // and {4, 5, 0} through PmiAnnotation.Origin, so the two values must differ for
                // that check to mean anything.
                block.Origin = new double[] { 10, 20, 30 };
                block.BlockID = 3;
                block.BlockNoteList = new BlockNoteList { new BlockNote("n", new double[] { 1, 1, 1 }) };
            }
        }
    }
}
