/*
 * Models reference geometry (coordinate systems, planes, axes and points) on a shared base that
 * holds an id, a name, a hidden flag and two display flags. Each concrete constructor passes the
 * identity and flags to the base, then copies three values out of every supplied coordinate array,
 * so the object owns arrays of length three while its getters expose those arrays directly. The
 * shorter constructor overloads default both display flags to true. The list type at the end holds
 * any mix of the four kinds.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
  [Serializable]
  public abstract class PmiReferenceGeometry
  {
    private readonly int id;
    private readonly string name;
    private readonly bool hidden;

    /// <summary>
    /// Unlike the identity fields, these two are protected and writable, so a subclass may change
    /// them after construction; none of the classes below does.
    /// </summary>
    protected bool datumIsChecked;
    protected bool layerIsVisible;

    /// <summary>
    /// Leaves id at 0, name null and both flags false, which differs from the three-argument
    /// overload, where the flags start true.
    /// </summary>
    protected PmiReferenceGeometry()
    {
    }

    protected PmiReferenceGeometry(int id, string name, bool hidden)
    {
      this.id = id;
      this.name = name;
      this.hidden = hidden;

      datumIsChecked = true;
      layerIsVisible = true;
    }

    protected PmiReferenceGeometry(int id, string name, bool hidden, bool datumIsChecked, bool layerIsVisible)
    {
      this.id = id;
      this.name = name;
      this.hidden = hidden;

      this.datumIsChecked = datumIsChecked;
      this.layerIsVisible = layerIsVisible;
    }

    public int Id
    {
      get { return id; }
    }

    public string Name
    {
      get { return name; }
    }

    public bool Hidden
    {
      get { return hidden; }
    }

    public bool LayerIsVisible
    {
      get { return layerIsVisible; }
    }

    public bool DatumIsChecked
    {
      get { return datumIsChecked; }
    }
  }

  [Serializable]
  public sealed class PmiCoordinateSystem : PmiReferenceGeometry
  {
    private readonly double[] origin;
    private readonly double[] dirX;
    private readonly double[] dirY;

    /// <summary>
    /// Reachable only from inside the class or by reflection; the frame arrays stay null.
    /// </summary>
    private PmiCoordinateSystem()
    {
    }

    public PmiCoordinateSystem(int id, string name, bool hidden, double[] origin, double[] dirX, double[] dirY)
      : base(id, name, hidden)
    {
      // Each copy takes indices 0 to 2, so an array shorter than three throws
      // IndexOutOfRangeException, a null one throws NullReferenceException, and any extra entries
      // are dropped.
      this.origin = new[] { origin[0], origin[1], origin[2] };
      this.dirX = new[] { dirX[0], dirX[1], dirX[2] };
      this.dirY = new[] { dirY[0], dirY[1], dirY[2] };
    }

    public PmiCoordinateSystem(int id, string name, bool hidden, double[] origin, double[] dirX, double[] dirY,
      bool datumIsChecked, bool layerIsVisible)
      : base(id, name, hidden, datumIsChecked, layerIsVisible)
    {
      this.origin = new[] { origin[0], origin[1], origin[2] };
      this.dirX = new[] { dirX[0], dirX[1], dirX[2] };
      this.dirY = new[] { dirY[0], dirY[1], dirY[2] };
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

  [Serializable]
  public sealed class PmiReferencePlane : PmiReferenceGeometry
  {
    private readonly double[] cornerPnt1;
    private readonly double[] cornerPnt2;
    private readonly double[] cornerPnt3;
    private readonly double[] cornerPnt4;

    private PmiReferencePlane()
    {
    }

    /// <summary>
    /// Passes true for both flags explicitly, which gives the same result as the three-argument
    /// base overload the other classes use.
    /// </summary>
    public PmiReferencePlane(int id, string name, bool hidden, double[] cornerPnt1, double[] cornerPnt2, double[] cornerPnt3, double[] cornerPnt4)
      : base(id, name, hidden, true, true)
    {
      // The four corners are copied as given; their order, and whether they lie in one plane, are
      // not checked.
      this.cornerPnt1 = new[] { cornerPnt1[0], cornerPnt1[1], cornerPnt1[2] };
      this.cornerPnt2 = new[] { cornerPnt2[0], cornerPnt2[1], cornerPnt2[2] };
      this.cornerPnt3 = new[] { cornerPnt3[0], cornerPnt3[1], cornerPnt3[2] };
      this.cornerPnt4 = new[] { cornerPnt4[0], cornerPnt4[1], cornerPnt4[2] };
    }

    public PmiReferencePlane(int id, string name, bool hidden, double[] cornerPnt1, double[] cornerPnt2, double[] cornerPnt3, double[] cornerPnt4,
      bool datumIsChecked, bool layerIsVisible)
      : base(id, name, hidden, datumIsChecked, layerIsVisible)
    {
      this.cornerPnt1 = new[] { cornerPnt1[0], cornerPnt1[1], cornerPnt1[2] };
      this.cornerPnt2 = new[] { cornerPnt2[0], cornerPnt2[1], cornerPnt2[2] };
      this.cornerPnt3 = new[] { cornerPnt3[0], cornerPnt3[1], cornerPnt3[2] };
      this.cornerPnt4 = new[] { cornerPnt4[0], cornerPnt4[1], cornerPnt4[2] };
    }

    /// <summary>
    /// The getters return the stored copies, so writing through them changes this plane's corners.
    /// </summary>
    public double[] CornerPnt1
    {
      get { return cornerPnt1; }
    }

    public double[] CornerPnt2
    {
      get { return cornerPnt2; }
    }

    public double[] CornerPnt3
    {
      get { return cornerPnt3; }
    }

    public double[] CornerPnt4
    {
      get { return cornerPnt4; }
    }
  }

  [Serializable]
  public sealed class PmiReferenceAxis : PmiReferenceGeometry
  {
    private readonly double[] startPoint;
    private readonly double[] endPoint;

    private PmiReferenceAxis()
    {
    }

    public PmiReferenceAxis(int id, string name, bool hidden, double[] startPoint, double[] endPoint)
      : base(id, name, hidden)
    {
      // Start and end are copied independently; equal points are accepted and give a zero-length
      // axis.
      this.startPoint = new[] { startPoint[0], startPoint[1], startPoint[2] };
      this.endPoint = new[] { endPoint[0], endPoint[1], endPoint[2] };
    }

    public PmiReferenceAxis(int id, string name, bool hidden, double[] startPoint, double[] endPoint,
      bool datumIsChecked, bool layerIsVisible)
      : base(id, name, hidden, datumIsChecked, layerIsVisible)
    {
      this.startPoint = new[] { startPoint[0], startPoint[1], startPoint[2] };
      this.endPoint = new[] { endPoint[0], endPoint[1], endPoint[2] };
    }

    public double[] StartPoint
    {
      get { return startPoint; }
    }

    public double[] EndPoint
    {
      get { return endPoint; }
    }
  }

  [Serializable]
  public sealed class PmiReferencePoint : PmiReferenceGeometry
  {
    private readonly double[] position;

    private PmiReferencePoint()
    {
    }

    public PmiReferencePoint(int id, string name, bool hidden, double[] position) : base(id, name, hidden)
    {
      // Copies x, y and z out of position, so a caller's later edits to its array don't reach this
      // point.
      this.position = new[] { position[0], position[1], position[2] };
    }

    public PmiReferencePoint(int id, string name, bool hidden, double[] position, bool datumIsChecked,
      bool layerIsVisible) : base(id, name, hidden, datumIsChecked, layerIsVisible)
    {
      this.position = new[] { position[0], position[1], position[2] };
    }

    public double[] Position
    {
      get { return position; }
    }
  }

  /// <summary>
  /// Elements are typed as the abstract base, so the concrete kind comes from each element's
  /// runtime type.
  /// </summary>
  [Serializable]
  public class PmiReferenceGeometryList : List<PmiReferenceGeometry>
  {
  }
}
