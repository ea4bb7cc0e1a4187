/*
 * A set is simply an ordered list of annotation views.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
  [Serializable]
  public class AnnotationSet : List<AnnotationView>
  {
  }
}
