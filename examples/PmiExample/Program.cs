/*
 * Builds a model in memory with one view holding three annotations, one reference point and one
 * text property. It saves the model to a file name derived from the single argument, then loads
 * that file into a new exporter. Every annotation comes from Create, which gives it one text at
 * index 0, and the print loop relies on that.
 */
using System;
using OblaLio.Pmi;

namespace PmiExample
{
    // Saves a small PMI model beside a body file, loads it back and prints what was read.
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Any argument count other than one prints usage and exits with code 1.
            if (args.Length != 1)
            {
                Console.WriteLine("usage: PmiExample <body file, e.g. part.x_t>");
                return 1;
            }

            PmiExporter exporter = new PmiExporter("MM");
            AnnotationView view = new AnnotationView(new double[] { 0, 0, 0 }, new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 });
            AnnotationSet annotationSet = new AnnotationSet();
            annotationSet.Add(view);
            exporter.Add(annotationSet);

            // The cast assumes the factory returns the subtype matching the type argument;
            // otherwise it throws InvalidCastException.
            PmiAnnotationDimension dimension = (PmiAnnotationDimension)Create(1, AnnotationType.SPAX_Dimension, "25.4");
            dimension.Value = 25.4;
            view.Add(dimension);

            PmiAnnotationGDT gdt = (PmiAnnotationGDT)Create(2, AnnotationType.SPAX_GDT, "0.05 A");
            // Relies on a newly created GDT annotation already holding at least one feature
            // control frame.
            gdt.FeatureControlFrames[0].ToleranceType = ToleranceType.SPAX_Form_Flatness;
            gdt.FeatureControlFrames[0].Tolerance1 = "0.05";
            gdt.FeatureControlFrames[0].DatumReferenceList.Add(new DatumReference("A"));
            view.Add(gdt);

            PmiAnnotation datum = Create(3, AnnotationType.SPAX_DatumFeature, "A");
            PmiLeader leader = new PmiLeader();
            // Leader points are two-element coordinates, here (10,5) then (20,5).
            leader.Add(new double[] { 10, 5 });
            leader.Add(new double[] { 20, 5 });
            datum.AddLeader(leader);
            view.Add(datum);

            exporter.AddReferenceGeometry(new PmiReferencePoint(4, "Origin", false, new double[] { 0, 0, 0 }));
            exporter.AddCustomUserProperty(new CustomUserTextProperty("Material", "Steel"));

            string fileName = PmiExporter.MakePmiXmlFileName(args[0]);
            exporter.Save(fileName);
            Console.WriteLine("saved " + fileName);

            PmiExporter loaded = PmiExporter.Load(fileName);
            foreach (PmiAnnotation annotation in loaded.Annotations.Values)
            {
                // Index 0 is the text added in Create, so the first line printed is, for example,
                // 1 PmiAnnotationDimension "25.4".
                Console.WriteLine(annotation.Id + " " + annotation.GetType().Name + " \"" + annotation[0].Text + "\"");
            }
            Console.WriteLine("reference geometry: " + loaded.ReferenceGeometryList.Count +
                              ", user properties: " + loaded.CustomUserProperties.Count);
            return 0;
        }

        private static PmiAnnotation Create(int id, AnnotationType type, string text)
        {
            // The position's x is 10 times the id, so ids 1, 2 and 3 sit at x 10, 20 and 30.
            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(id, 0.001, "PMI" + id, type, false,
                new double[] { 10 * id, 10, 0 }, Orientation.SPAX_Horizontal, 0, 0, AnchorPosition.SPAX_MIDDLE_CENTER,
                FrameType.SPAX_NONE);
            annotation.IsValid = true;
            annotation.Add(new AnnotationText(text, FontType.SPAXPMIISO, "Arial", false, false, false, false, false,
                false, 1, 0, 3.5, new double[] { 0, 0, 0, 1 }));
            return annotation;
        }
    }
}
