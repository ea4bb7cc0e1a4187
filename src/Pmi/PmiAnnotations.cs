/*
 * Defines the dimension annotation, a mutable set of values that describe a measured value, its
 * unit and precision, its tolerance, and the points and arrows that place its extension and
 * dimension lines. Four further annotation kinds add no members of their own. Every member is a
 * plain property over a field, so nothing is checked, derived or kept in step: HasTolerance, the
 * numeric tolerance limits and the tolerance strings are each set on their own, and nothing here
 * ties them together.
 */
using System;

namespace OblaLio.Pmi
{
  [Serializable]
  public sealed class PmiAnnotationDimension : PmiAnnotation
  {
    /// <summary>
    /// Only the dimension type gets an explicit start value; the other enums start at their zero
    /// member and the numbers start at 0.
    /// </summary>
    private DimensionType dimensionType = DimensionType.SPAX_No_Dim;
    private DimensionMainType dimensionMainType;
    private DimensionToleranceType dimensionToleranceType;
    private DimensionUnit dimensionUnit;
    private double dimensionValue;
    private double precision;
    /// <summary>
    /// The point arrays start as three zeros, so an unset point reads as the coordinate origin
    /// rather than null; their setters store whatever array is given, null included, without
    /// copying it.
    /// </summary>
    private double[] firstExtensionLinePoint = new double[3];
    private double[] secondExtensionLinePoint = new double[3];
    private double[] centerPointOfExtensionLines = new double[3];
    private ArrowSymbol startSymbol;
    private ArrowSymbol endSymbol;
    private double[] dimensionLineStart = new double[3];
    private double[] dimensionLineEnd = new double[3];
    private double[] angleDimensionCenter = new double[3];
    private bool isArrowsOutside;
    private double toleranceLow;
    private double toleranceHi;
    private double tolerancePrecision;
    private bool hasTolerance;
    /// <summary>
    /// Tolerance text starts empty rather than null, so it can be read without a null check until a
    /// setter stores null.
    /// </summary>
    private string toleranceUpperStr = string.Empty;
    private string toleranceLowerStr = string.Empty;
    /// <summary>
    /// Each dimension gets its own Arrow and LeaderTerminatorState objects, so changing one through
    /// its getter doesn't affect another dimension; replacing them through the setters can share
    /// them between dimensions or set them to null.
    /// </summary>
    private Arrow arrow1 = new Arrow();
    private Arrow arrow2 = new Arrow();
    private LeaderTerminatorState leaderTerminatorState = new LeaderTerminatorState();

    public DimensionType DimensionType
    {
      get { return dimensionType; }
      set { dimensionType = value; }
    }
    public DimensionMainType DimensionMainType
    {
      get { return dimensionMainType; }
      set { dimensionMainType = value; }
    }
    public DimensionToleranceType DimensionToleranceType
    {
      get { return dimensionToleranceType; }
      set { dimensionToleranceType = value; }
    }
    public DimensionUnit DimensionUnit
    {
      get { return dimensionUnit; }
      set { dimensionUnit = value; }
    }
    public double Value
    {
      get { return dimensionValue; }
      set { dimensionValue = value; }
    }
    public double Precision
    {
      get { return precision; }
      set { precision = value; }
    }
    public double[] FirstExtensionLinePoint
    {
      get { return firstExtensionLinePoint; }
      set { firstExtensionLinePoint = value; }
    }
    public double[] SecondExtensionLinePoint
    {
      get { return secondExtensionLinePoint; }
      set { secondExtensionLinePoint = value; }
    }
    public double[] CenterPointOfExtensionLines
    {
      get { return centerPointOfExtensionLines; }
      set { centerPointOfExtensionLines = value; }
    }
    public ArrowSymbol StartSymbol
    {
      get { return startSymbol; }
      set { startSymbol = value; }
    }
    public ArrowSymbol EndSymbol
    {
      get { return endSymbol; }
      set { endSymbol = value; }
    }
    public double[] DimensionLineStart
    {
      get { return dimensionLineStart; }
      set { dimensionLineStart = value; }
    }
    public double[] DimensionLineEnd
    {
      get { return dimensionLineEnd; }
      set { dimensionLineEnd = value; }
    }
    public double[] AngleDimensionCenter
    {
      get { return angleDimensionCenter; }
      set { angleDimensionCenter = value; }
    }
    public bool IsArrowsOutside
    {
      get { return isArrowsOutside; }
      set { isArrowsOutside = value; }
    }
    public double ToleranceLow
    {
      get { return toleranceLow; }
      set { toleranceLow = value; }
    }
    public double ToleranceHi
    {
      get { return toleranceHi; }
      set { toleranceHi = value; }
    }
    public double TolerancePrecision
    {
      get { return tolerancePrecision; }
      set { tolerancePrecision = value; }
    }
    public bool HasTolerance
    {
      get { return hasTolerance; }
      set { hasTolerance = value; }
    }
    public string ToleranceUpperStr
    {
      get { return toleranceUpperStr; }
      set { toleranceUpperStr = value; }
    }
    public string ToleranceLowerStr
    {
      get { return toleranceLowerStr; }
      set { toleranceLowerStr = value; }
    }
    public Arrow Arrow1
    {
      get { return arrow1; }
      set { arrow1 = value; }
    }
    public Arrow Arrow2
    {
      get { return arrow2; }
      set { arrow2 = value; }
    }
    public LeaderTerminatorState LeaderTerminatorState
    {
      get { return leaderTerminatorState; }
      set { leaderTerminatorState = value; }
    }
  }

  /// <summary>
  /// These classes carry only what PmiAnnotation holds and differ from each other by type alone.
  /// </summary>
  [Serializable]
  public sealed class PmiAnnotationFlagNote : PmiAnnotation
  {
  }

  [Serializable]
  public sealed class PmiAnnotationNOA : PmiAnnotation
  {
  }

  [Serializable]
  public sealed class PmiAnnotationHole : PmiAnnotation
  {
  }

  [Serializable]
  public sealed class PmiAnnotationSpotWeld : PmiAnnotation
  {
  }

}
