/*
 * xUnit tests for the annotation factory, the unit scales and the two keepers, PmiImporter and
 * PmiExporter, including SOAP save and load, file-name helpers, entity attribute markup and the
 * hidden and polyline flags. xUnit builds a new instance for each test, so each test gets its own
 * temporary folder from the constructor, and Dispose deletes that folder afterwards. Each
 * round-trip test fills a keeper through PmiModel.Fill, saves, loads and compares the result with
 * AssertModel. It then saves again and requires identical text. Finally it checks that a foreign
 * type is not loaded and that a failed save leaves the existing file as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.Pmi;
using Xunit;

namespace OblaLio.Pmi.Tests
{
    public class PmiTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps parallel or leftover runs from sharing a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pmi-tests-" + Guid.NewGuid());

        public PmiTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the .pmi.xml files the tests wrote.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CreatePmiAnnotationGivesEachTypeItsClass()
        {
            // Maps each AnnotationType to the class the factory must return. SPAX_TYPE_UNKNOWN,
            // SPAX_VisuDimension and the undefined value 99 all map to PmiAnnotationUnknown.
            var classes = new Dictionary<AnnotationType, Type>
            {
                { AnnotationType.SPAX_TYPE_UNKNOWN, typeof(PmiAnnotationUnknown) },
                { AnnotationType.SPAX_Balloon, typeof(PmiAnnotationBalloon) },
                { AnnotationType.SPAX_DatumFeature, typeof(PmiAnnotationDatumFeatureSymbol) },
                { AnnotationType.SPAX_DatumTarget, typeof(PmiAnnotationDatumTarget) },
                { AnnotationType.SPAX_Text, typeof(PmiAnnotationText) },
                { AnnotationType.SPAX_Welding, typeof(PmiAnnotationWelding) },
                { AnnotationType.SPAX_Rough, typeof(PmiAnnotationRough) },
                { AnnotationType.SPAX_GDT, typeof(PmiAnnotationGDT) },
                { AnnotationType.SPAX_Table, typeof(PmiAnnotationTable) },
                { AnnotationType.SPAX_Dimension, typeof(PmiAnnotationDimension) },
                { AnnotationType.SPAX_VisuDimension, typeof(PmiAnnotationUnknown) },
                { AnnotationType.SPAX_FlagNote, typeof(PmiAnnotationFlagNote) },
                { AnnotationType.SPAX_NOA, typeof(PmiAnnotationNOA) },
                { AnnotationType.SPAX_Hole, typeof(PmiAnnotationHole) },
                { AnnotationType.SPAX_SpotWeld, typeof(PmiAnnotationSpotWeld) },
                { AnnotationType.DatumTargetPoint, typeof(PmiAnnotationDatumTargetPoint) },
                { AnnotationType.DatumTargetCircle, typeof(PmiAnnotationDatumTargetCircle) },
                { AnnotationType.DatumTargetLine, typeof(PmiAnnotationDatumTargetLine) },
                { AnnotationType.FreeLeader, typeof(PmiAnnotationFreeLeader) },
                { AnnotationType.DatumFeature, typeof(PmiAnnotationDatumFeature) },
                { AnnotationType.Block, typeof(PmiAnnotationBlockInstance) },
                { (AnnotationType)99, typeof(PmiAnnotationUnknown) }
            };
            // The count must equal the enum's value count plus one for (AnnotationType)99, so
            // adding an enum value without adding it here fails the test.
            Assert.Equal(Enum.GetValues(typeof(AnnotationType)).Length + 1, classes.Count);
            foreach (var pair in classes)
            {
                Assert.IsType(pair.Value, PmiModel.Create(1, pair.Key, false, new double[] { 0, 0, 0 }));
            }
        }

        [Fact]
        public void CreatePmiAnnotationSetsItsFieldsAndMakesA2DOrigin3D()
        {
            // A two-element origin {1, 2} is expected back as {1, 2, 0}. The last assertion shows
            // that a three-element origin is kept as given.
            var annotation = PmiModel.Create(7, AnnotationType.SPAX_GDT, true, new double[] { 1, 2 });

            Assert.Equal(7, annotation.Id);
            Assert.Equal(0.001, annotation.UnitScale);
            Assert.Equal("A7", annotation.Name);
            Assert.Equal(AnnotationType.SPAX_GDT, annotation.Type);
            Assert.True(annotation.Hidden);
            Assert.Equal(new double[] { 1, 2, 0 }, annotation.Origin);
            Assert.Equal(Orientation.SPAX_Parallel, annotation.Orientation);
            Assert.Equal(0.5, annotation.Angle);
            Assert.Equal(0.25, annotation.Depth);
            Assert.Equal(AnchorPosition.SPAX_BOTTOM_RIGHT, annotation.AnchorPosition);
            Assert.Equal(FrameType.SPAX_CIRCLE, annotation.FrameType);
            Assert.Equal(new double[] { 1, 2, 3 },
                PmiModel.Create(8, AnnotationType.SPAX_Text, false, new double[] { 1, 2, 3 }).Origin);
        }

        [Fact]
        public void ComposeTheModel()
        {
            var exporter = new PmiExporter("MM");
            // The exporter itself is passed as the set list, so it is a List<AnnotationSet>, and
            // its add methods serve as the callbacks.
            PmiModel.Fill(exporter, exporter.AddReferenceGeometry, exporter.AddCustomUserProperty);
            // The date property is added only here and not in Fill, so the round-trip tests do not
            // save one.
            exporter.AddCustomUserProperty(new CustomUserDateProperty("Released", new DateTime(2026, 1, 2)));

            var view = exporter.Single().Single();
            // One annotation for each enum value plus the type-99 one.
            Assert.Equal(Enum.GetValues(typeof(AnnotationType)).Length + 1, view.Count);
            var dimension = view.OfType<PmiAnnotationDimension>().Single();
            Assert.Equal("T9", dimension.Single().Text);
            Assert.Equal(new double[] { 6, 7, 0 }, dimension.Leaders.Single().Single());
            Assert.Equal(2, dimension.PolylineLists.Single().Single().Count);
            var gdt = view.OfType<PmiAnnotationGDT>().Single();
            Assert.False(gdt.FeatureControlFrames[0].IsEmpty);
            Assert.True(gdt.FeatureControlFrames[1].IsEmpty);
            // AddParts never sets TangentPlane, so this checks the value a GDT annotation starts
            // with.
            Assert.Equal(ToleranceModifier.SPAX_TangentPlane_NotTangent, gdt.TangentPlane[1]);
            Assert.Equal(4, exporter.ReferenceGeometryList.Count);
            // The names must come out in the order of the add calls.
            Assert.Equal(new[] { "Checked", "Mass", "Material", "Released" },
                exporter.CustomUserProperties.Select(p => p.Name));
        }

        [Fact]
        public void FeatureControlFrameIsEmptyOnlyWithoutToleranceTypeValuesAndDatums()
        {
            Assert.True(new FeatureControlFrame().IsEmpty);
            Assert.False(new FeatureControlFrame { ToleranceType = ToleranceType.SPAX_Form_Flatness }.IsEmpty);
            Assert.False(new FeatureControlFrame { Tolerance1 = "0.1" }.IsEmpty);
            Assert.False(new FeatureControlFrame { Tolerance2 = "0.2" }.IsEmpty);
            var withDatum = new FeatureControlFrame();
            withDatum.DatumReferenceList.Add(new DatumReference("B"));
            Assert.False(withDatum.IsEmpty);
        }

        [Fact]
        public void ImporterUnitScaleIsMetresPerUnit()
        {
            // Expected metres per unit. The unknown unit and the model unit both give 1.
            var scales = new Dictionary<Unit, double>
            {
                { Unit.spaxUnit_unknown, 1 }, { Unit.spaxUnit_model_unit, 1 }, { Unit.spaxUnit_nanometer, 1e-9 },
                { Unit.spaxUnit_micrometer, 1e-6 }, { Unit.spaxUnit_millimeter, 1e-3 },
                { Unit.spaxUnit_centimeter, 1e-2 }, { Unit.spaxUnit_decimeter, 1e-1 }, { Unit.spaxUnit_meter, 1 },
                { Unit.spaxUnit_inch, 0.0254 }, { Unit.spaxUnit_foot, 0.3048 }, { Unit.spaxUnit_mile, 1609.344 },
                { Unit.spaxUnit_km, 1000 }, { Unit.spaxUnit_milliinch, 2.54e-5 }, { Unit.spaxUnit_microinch, 2.54e-8 }
            };
            foreach (var pair in scales)
            {
                // Comparing to 15 decimal places lets small floating-point differences pass, for
                // example for the microinch value 2.54e-8.
                Assert.Equal(pair.Value, new PmiImporter(pair.Key).UnitScale, 15);
            }
        }

        [Fact]
        public void ExporterUnitScaleIsUnitsPerMetreAndMetresOtherwise()
        {
            // The exporter scale is units per metre, the inverse of the importer's: FEET gives 1 /
            // 0.3048, about 3.2808. Only the upper-case names are expected to be recognised. "mm",
            // the empty string and null all fall back to 1.
            Assert.Equal(1000, new PmiExporter("MM").UnitScale);
            Assert.Equal(100, new PmiExporter("CM").UnitScale);
            Assert.Equal(1, new PmiExporter("M").UnitScale);
            Assert.Equal(1 / 0.3048, new PmiExporter("FEET").UnitScale, 12);
            Assert.Equal(1 / 0.0254, new PmiExporter("INCHES").UnitScale, 12);
            Assert.Equal(1, new PmiExporter("mm").UnitScale);
            Assert.Equal(1, new PmiExporter("").UnitScale);
            Assert.Equal(1, new PmiExporter(null).UnitScale);
        }

        [Fact]
        public void ImporterSaveAndLoadBringBackTheModel()
        {
            var importer = new PmiImporter(Unit.spaxUnit_inch);
            PmiModel.Fill(importer, importer.AddReferenceGeometry, importer.AddCustomUserProperty);
            string file = Path.Combine(folder, "part.pmi.xml");
            importer.Save(file);

            // Load is static and returns a new importer, so loaded shares no objects with
            // importer.
            var loaded = PmiImporter.Load(file);

            // The inch unit must survive the file as scale 0.0254.
            Assert.Equal(0.0254, loaded.UnitScale);
            AssertModel(file, loaded, loaded.Annotations, loaded.ReferenceGeometryList, loaded.CustomUserProperties);
            string again = Path.Combine(folder, "again.pmi.xml");
            loaded.Save(again);
            // A second save of the loaded model must give the same text, so anything that load
            // drops or changes shows up as a difference.
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));
            // The lambda lets the helper take Load's result as a List<AnnotationSet>, and the same
            // helper serves both keepers.
            AssertForeignTypesAreNotLoadedAndAFailedSaveKeepsTheFile(file, loaded.AddCustomUserProperty, loaded.Save,
                f => PmiImporter.Load(f));
        }

        [Fact]
        public void ExporterSaveAndLoadBringBackTheModel()
        {
            var exporter = new PmiExporter("FEET");
            PmiModel.Fill(exporter, exporter.AddReferenceGeometry, exporter.AddCustomUserProperty);
            string file = Path.Combine(folder, "part.pmi.xml");
            exporter.Save(file);

            var loaded = PmiExporter.Load(file);

            Assert.Equal(exporter.UnitScale, loaded.UnitScale);
            AssertModel(file, loaded, loaded.Annotations, loaded.ReferenceGeometryList, loaded.CustomUserProperties);
            string again = Path.Combine(folder, "again.pmi.xml");
            loaded.Save(again);
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));
            AssertForeignTypesAreNotLoadedAndAFailedSaveKeepsTheFile(file, loaded.AddCustomUserProperty, loaded.Save,
                f => PmiExporter.Load(f));
        }

        /// <summary>
        /// First saves the model with an added ForeignProperty to a separate file and expects
        /// loading it to give an empty keeper, so a file naming a type outside the model yields
        /// nothing. Then it adds a text value holding an unpaired surrogate, which is not valid
        /// text, and expects a save to the original file to throw.
        /// </summary>
        private static void AssertForeignTypesAreNotLoadedAndAFailedSaveKeepsTheFile(string file,
            Action<CustomUserProperty> add, Action<string> save, Func<string, List<AnnotationSet>> load)
        {
            string saved = File.ReadAllText(file);
            add(new ForeignProperty());
            // The foreign file is written before the broken property is added, so only the type
            // check can make its load come back empty.
            save(file + ".foreign");
            Assert.Empty(load(file + ".foreign"));
            add(new CustomUserTextProperty("Broken", "\uD800"));
            Assert.ThrowsAny<ArgumentException>(() => save(file));
            // Compares with the text read before any change, so a failed save must neither
            // truncate nor partly overwrite the existing file.
            Assert.Equal(saved, File.ReadAllText(file));
        }

        // A type that the model does not hold: a file naming it loads as an empty keeper.
        [Serializable]
        private sealed class ForeignProperty : CustomUserProperty
        {
            /// <summary>
            /// Only the name goes to the base class; the test depends on this type alone, not on
            /// any value.
            /// </summary>
            public ForeignProperty() : base("Foreign")
            {
            }
        }

        /// <summary>
        /// Takes a keeper as its set list plus its three collections, so one check serves
        /// PmiImporter and PmiExporter. The ids it indexes are those PmiModel.Fill gives: the enum
        /// value plus 100, and 99 for the unknown one.
        /// </summary>
        private static void AssertModel(string file, List<AnnotationSet> sets, Dictionary<int, PmiAnnotation> annotations,
            PmiReferenceGeometryList referenceGeometryList, CustomUserProperties customUserProperties)
        {
            // Checks only that the file text is a SOAP envelope, not its layout.
            Assert.Contains("SOAP-ENV:Envelope", File.ReadAllText(file));
            var view = sets.Single().Single();
            Assert.Equal("Front", view.ViewName);
            // The index must hold exactly the ids in the view, no more and no fewer.
            Assert.Equal(view.Select(a => a.Id).OrderBy(id => id), annotations.Keys.OrderBy(id => id));
            foreach (var annotation in view)
            {
                // Assert.Same, not Equal: after load, the view and the index must share one object
                // for each annotation.
                Assert.Same(annotation, annotations[annotation.Id]);
            }
            Assert.IsType<PmiAnnotationUnknown>(annotations[99]);
            var dimension = (PmiAnnotationDimension)annotations[109];
            Assert.Equal(42.5, dimension.Value);
            Assert.Equal("T9", dimension.Single().Text);
            // The loaded AnnotationPlane must be the loaded view itself, not a copy.
            Assert.Same(view, dimension.AnnotationPlane);
            Assert.Equal(new double[] { 6, 7, 0 }, dimension.Leaders.Single().Single());
            Assert.Equal("face9", dimension.Pattern.Single().Single());
            var gdt = (PmiAnnotationGDT)annotations[107];
            Assert.Equal("A", gdt.FeatureControlFrames[0].DatumReferenceList.Single().Label);
            Assert.True(gdt.FeatureControlFrames[1].IsEmpty);
            var weld = ((PmiAnnotationWelding)annotations[105]).ReferenceLineList.Single().ArrowSide;
            Assert.Equal(WeldSymbol.Fillet, weld.WeldSymbol);
            Assert.Equal("50", weld.Dimensions.Longitudinal);
            Assert.Equal("Ra 3.2", ((PmiAnnotationRough)annotations[106]).RoughnessFields.Single().Text);
            var block = (PmiAnnotationBlockInstance)annotations[120];
            Assert.Equal(new double[] { 10, 20, 30 }, block.Origin);
            // Through PmiAnnotation the base origin from Create is read, separate from the block's
            // own Origin.
            Assert.Equal(new double[] { 4, 5, 0 }, ((PmiAnnotation)block).Origin);
            Assert.Equal("n", block.BlockNoteList.Single().Text);
            Assert.Equal(new[] { typeof(PmiCoordinateSystem), typeof(PmiReferencePlane), typeof(PmiReferenceAxis),
                typeof(PmiReferencePoint) }, referenceGeometryList.Select(g => g.GetType()));
            // The axis was built with false as its fifth argument, and that value must survive the
            // round trip.
            Assert.False(referenceGeometryList[2].DatumIsChecked);
            Assert.Equal(new double[] { 1, 2, 3 }, ((PmiReferencePoint)referenceGeometryList[3]).Position);
            Assert.True(((CustomUserBoolProperty)customUserProperties[0]).Value);
            Assert.Equal(1.5, ((CustomUserNumberProperty)customUserProperties[1]).Value);
            Assert.Equal("Steel", ((CustomUserTextProperty)customUserProperties[2]).Value);
        }

        [Fact]
        public void LoadOfAMissingOrUnreadableFileGivesAnEmptyKeeper()
        {
            string garbage = Path.Combine(folder, "garbage.pmi.xml");
            File.WriteAllText(garbage, "<not soap/>");
            string exporterFile = Path.Combine(folder, "exporter.pmi.xml");
            // Each saved file is read only by the other keeper type: the exporter's file by
            // PmiImporter.Load, the importer's file by PmiExporter.Load.
            new PmiExporter("MM").Save(exporterFile);
            string importerFile = Path.Combine(folder, "importer.pmi.xml");
            new PmiImporter(Unit.spaxUnit_inch).Save(importerFile);

            foreach (var file in new[] { Path.Combine(folder, "missing.pmi.xml"), garbage, exporterFile })
            {
                var importer = PmiImporter.Load(file);
                AssertEmpty(importer, importer.Annotations, importer.ReferenceGeometryList,
                    importer.CustomUserProperties, importer.UnitScale);
            }
            foreach (var file in new[] { Path.Combine(folder, "missing.pmi.xml"), garbage, importerFile })
            {
                var exporter = PmiExporter.Load(file);
                AssertEmpty(exporter, exporter.Annotations, exporter.ReferenceGeometryList,
                    exporter.CustomUserProperties, exporter.UnitScale);
            }
        }

        private static void AssertEmpty(List<AnnotationSet> sets, Dictionary<int, PmiAnnotation> annotations,
            PmiReferenceGeometryList referenceGeometryList, CustomUserProperties customUserProperties, double unitScale)
        {
            Assert.Empty(sets);
            Assert.Empty(annotations);
            Assert.Empty(referenceGeometryList);
            Assert.Empty(customUserProperties);
            // A failed load must give scale 1.0 even when the file held another unit, as the inch
            // importer file does for PmiExporter.Load.
            Assert.Equal(1.0, unitScale);
        }

        [Fact]
        public void FileNamesReplaceABodyExtensionAndAppendToOtherNames()
        {
            // The third maker turns the model-view name back to a .pmi.xml suffix, so all three
            // makers are held to the same rules.
            var makers = new Func<string, string>[]
            {
                PmiImporter.MakePmiXmlFileName, PmiExporter.MakePmiXmlFileName,
                name => PmiImporter.MakePmiModelViewFileName(name).Replace(".modelview.txt", ".pmi.xml")
            };
            foreach (var make in makers)
            {
                // .sat, .sab, .x_t and .x_b are replaced in any letter case. Other extensions such
                // as .step are kept and the suffix is appended. A bare "x_t" has no dot and is not
                // treated as an extension.
                Assert.Equal("a.pmi.xml", make("a.sat"));
                Assert.Equal("/b/A.pmi.xml", make("/b/A.SAB"));
                Assert.Equal("c.pmi.xml", make("c.x_T"));
                Assert.Equal("d.pmi.xml", make("d.X_b"));
                Assert.Equal("e.step.pmi.xml", make("e.step"));
                Assert.Equal("x_t.pmi.xml", make("x_t"));
            }
            Assert.Equal("part.modelview.txt", PmiImporter.MakePmiModelViewFileName("part.x_t"));
        }

        [Fact]
        public void EntityAttributesAreWrittenAndReadBack()
        {
            Assert.Equal("[PMI=12]", PmiImporter.PmiAttributeValueMarkup("12"));
            // In face markup the path "asm;part7_" is expected back as "asm;part7:", and the part
            // id as "part7".
            string face = PmiExporter.PmiFaceAttributeValueMarkup("12", "asm;part7_");
            Assert.Equal("[PMI-BrepFaceID=12][PMI-Path=asm;part7_]", face);
            Assert.Equal("12", PmiExporter.GetPmiFaceIDFromAttribute(face));
            Assert.Equal("asm;part7:", PmiExporter.GetPmiPathFromAttribute(face));
            Assert.Equal("part7", PmiExporter.GetPmiPartIDFromAttribute(face));
            Assert.Null(PmiExporter.GetPmiEdgeIDFromAttribute(face));

            // For edges, "part2__0_0" is expected back as "part2:\0\0". Going by these examples,
            // the first underscore reads as a colon and each later one as a backslash, so "p3__0"
            // gives "p3:\0". A face reader gives null on edge markup.
            string edge = PmiExporter.PmiEdgeAttributeValueMarkup("5", "asm;part2__0_0");
            Assert.Equal("5", PmiExporter.GetPmiEdgeIDFromAttribute(edge));
            Assert.Equal(@"asm;part2:\0\0", PmiExporter.GetPmiPathFromAttribute(edge));
            Assert.Equal("part2", PmiExporter.GetPmiPartIDFromAttribute(edge));
            Assert.Null(PmiExporter.GetPmiFaceIDFromAttribute(edge));
            Assert.Equal(@"p3:\0", PmiExporter.GetPmiPathFromAttribute(
                PmiExporter.PmiEdgeAttributeValueMarkup("6", "p3__0")));
        }

        [Fact]
        public void EntityAttributeReadersGiveNullForNoAttribute()
        {
            // Each reader must return null, not throw, for null, for empty text, for markup
            // without the PMI- prefix and for PMI= in place of PMI-.
            var readers = new Func<string, string>[]
            {
                PmiExporter.GetPmiFaceIDFromAttribute, PmiExporter.GetPmiEdgeIDFromAttribute,
                PmiExporter.GetPmiPathFromAttribute, PmiExporter.GetPmiPartIDFromAttribute
            };
            foreach (var read in readers)
            {
                Assert.Null(read(null));
                Assert.Null(read(""));
                Assert.Null(read("BrepFaceID=1][BrepEdgeID=1][Path=p_]"));
                Assert.Null(read("[PMI=BrepFaceID=1][PMI=BrepEdgeID=1][PMI=Path=p_]"));
            }
            // Face markup with no path part has no part id.
            Assert.Null(PmiExporter.GetPmiPartIDFromAttribute("[PMI-BrepFaceID=1]"));
        }

        [Fact]
        public void HiddenAndPolylineAnnotationsAreFound()
        {
            var importer = new PmiImporter(Unit.spaxUnit_millimeter);
            // An annotation that is hidden but not valid must not set HasHiddenAnnotations.
            var view = new AnnotationView(new double[3], new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 });
            importer.Add(new AnnotationSet { view });
            var hiddenInvalid = PmiModel.Create(1, AnnotationType.SPAX_Text, true, new double[3]);
            var validWithPolylines = PmiModel.Create(2, AnnotationType.SPAX_Text, false, new double[3]);
            validWithPolylines.IsValid = true;
            validWithPolylines.AddPolylineList(new PmiPolylineList(0) { new PmiPolyline() });
            view.Add(hiddenInvalid);
            view.Add(validWithPolylines);
            Assert.False(importer.HasHiddenAnnotations);
            Assert.False(importer.HasPolylineAnnotations);

            // Making the hidden annotation valid is enough to set the flag. It is made invalid
            // again before the polyline check.
            hiddenInvalid.IsValid = true;
            Assert.True(importer.HasHiddenAnnotations);
            hiddenInvalid.IsValid = false;
            hiddenInvalid.AddPolylineList(new PmiPolylineList(0));
            Assert.True(importer.HasPolylineAnnotations);

            // The annotation is invalid again here, so a true result must come from this reference
            // point, whose third argument is true, as it is for hidden annotations.
            importer.AddReferenceGeometry(new PmiReferencePoint(3, "P", true, new double[3]));
            Assert.True(importer.HasHiddenAnnotations);
        }
    }
}
