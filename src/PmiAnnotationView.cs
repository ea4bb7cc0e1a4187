/*
 * An annotation view is a list of annotations plus a view frame, a name and two display flags. All
 * of these are set once in a constructor and are read-only afterwards.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
  [Serializable]
  public class AnnotationView : List<PmiAnnotation>
  {
    private readonly double[] origin;
    private readonly double[] dirX;
    private readonly double[] dirY;
    private readonly string viewName;

    private readonly bool datumIsChecked;
    private readonly bool layerIsVisible;

    /// <summary>
    /// Reachable only from inside the class or by reflection; it leaves the frame arrays and the
    /// name null and both flags false.
    /// </summary>
    private AnnotationView() { }

    public AnnotationView(double[] origin, double[] dirX, double[] dirY)
    {
      // Copies the first three values of each vector, so a shorter or null array throws and the
      // view keeps its own frame; the getters return these copies directly.
      this.origin = new[] { origin[0], origin[1], origin[2] };
      this.dirX = new[] { dirX[0], dirX[1], dirX[2] };
      this.dirY = new[] { dirY[0], dirY[1], dirY[2] };

      // The short form gives an unnamed view with both flags on.
      viewName = null;
      datumIsChecked = true;
      layerIsVisible = true;
    }

    public AnnotationView(double[] origin, double[] dirX, double[] dirY, string viewname,
      bool datumIsChecked, bool layerIsVisible)
    {
      this.origin = new[] { origin[0], origin[1], origin[2] };
      this.dirX = new[] { dirX[0], dirX[1], dirX[2] };
      this.dirY = new[] { dirY[0], dirY[1], dirY[2] };

      viewName = viewname;

      this.datumIsChecked = datumIsChecked;
      this.layerIsVisible = layerIsVisible;
    }

    public bool LayerIsVisible
    {
      get { return layerIsVisible; }
    }

    public bool DatumIsChecked
    {
      get { return datumIsChecked; }
    }

    public string ViewName
    {
      get { return viewName; }
    }

    public double[] Origin
    {
      get { return origin; }
    }

    public double[] DirX
    {
      get { return dirX; }
    }

    public double[] DirY
    {
      get { return dirY; }
    }
  }
}
