/*
 * Holds one placed instance of a block annotation: a block ID, a placement frame (origin, X and Y
 * directions, scale) and a list of text notes, each anchored at a point. BlockNote copies its
 * origin when constructed. The instance's own arrays and note list are stored and returned by
 * reference through plain setters.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
  [Serializable]
  public class BlockNote
  {
    private readonly string text;
    private readonly double[] origin;

    private BlockNote() { }

    public BlockNote(string text, double[] origin)
    {
      this.text = text;
      // Copies only the first three entries, so a shorter or null origin throws here, and later
      // changes to the caller's array don't reach this note; the getter still hands out this copy
      // itself.
      this.origin = new[] { origin[0], origin[1], origin[2] };
    }

    public string Text
    {
      get { return text; }
    }

    public double[] Origin
    {
      get { return origin; }
    }
  }

  [Serializable]
  public class BlockNoteList : List<BlockNote>
  {
  }

  [Serializable]
  public sealed class PmiAnnotationBlockInstance : PmiAnnotation
  {
    private int blockID;
    private double[] origin;
    private double[] dirX;
    private double[] dirY;
    private double scale = 1.0;

    private BlockNoteList blockNoteList;

    public int BlockID
    {
      get { return blockID; }
      set { blockID = value; }
    }

    public double[] Origin
    {
      get { return origin; }
      set { origin = value; }
    }

    public double[] DirX
    {
      get { return dirX; }
      set { dirX = value; }
    }

    public double[] DirY
    {
      get { return dirY; }
      set { dirY = value; }
    }

    public double Scale
    {
      get { return scale; }
      set { scale = value; }
    }

    public BlockNoteList BlockNoteList
    {
      get { return blockNoteList; }
      set { blockNoteList = value; }
    }
  }
}
