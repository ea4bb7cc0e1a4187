/*
 * Holds native pointers to a GDT session, a builder and PMI collections, reports collection
 * counts, and copies managed arrays into native double buffers. Each count method reads a 32-bit
 * integer at byte offset 8 of its collection, so all four collection layouts keep their count at
 * that position. Dispose(true) hands native cleanup to cis.
 */
using System;
using Syrevex.Shared.PMIUtilities;

unsafe public partial class PMICreator : IPMICreator, IDisposable
{
    public unsafe Int32 numFeatures()
    {
        // This counts explicitFeatures_, not createdFeatures_.
        return *(int*)((byte*)explicitFeatures_ + 8);
    }
    public unsafe Int32 numTolerances()
    {
        return *(int*)((byte*)tolerances_ + 8);
    }
    public unsafe Int32 numCallouts()
    {
        return *(int*)((byte*)callouts_ + 8);
    }
    public unsafe Int32 numViews()
    {
        return *(int*)((byte*)pmiViewInfos_ + 8);
    }

    ////////////////////////////////////////////////////////////////////////
    //***************** Protected methods ********************************//
    ////////////////////////////////////////////////////////////////////////

    protected unsafe void arrayToCDoubleArray_(double *cArray,Array cliArray,int len)
    {
        // len is not checked against cliArray.Length, so a larger len makes GetValue throw. Each
        // element must be a boxed double, or the unboxing cast throws.
        for (int i=0; i<len; i++)
        {
            cArray[i]=(double)cliArray.GetValue(i);
        }
    }        

    protected unsafe void arrayToGeoVector_(GeoVector *geoVector,
                                                Array cliArray)
    {
        // Only elements 0 to 2 are read, and geoVector is written as three consecutive doubles in
        // x, y, z order.
        double x=(double)cliArray.GetValue(0);
        double y=(double)cliArray.GetValue(1);
        double z=(double)cliArray.GetValue(2);

        double *v=(double*)geoVector;
        v[0]=x;
        v[1]=y;
        v[2]=z;
    }

	protected virtual void Dispose(bool disposing)
	{
        // Native cleanup through cis runs only when disposing is true.
        if (disposing)
        {
            cis();
        }
	}

    // Implement IDisposable.
    //
    // Do not make this method virtual.
    // A derived class should not be allowed
    // to override this method.
    //
    public void Dispose()
    {
        this.Dispose(true);
        // Cleanup is already done, so the runtime is told not to finalize this object.
        GC.SuppressFinalize(this);
    }

    ////////////////////////////////////////////////////////////////////////
    //***************** Protected variables ******************************//
    ////////////////////////////////////////////////////////////////////////

    protected unsafe IGeoObject *obj_;
    protected unsafe IGeoGDTSession *sess_;
    protected unsafe IGeoFeatureRecreationModifier *frecr_;
    protected unsafe cv* createdFeatures_;
    protected unsafe cv* explicitFeatures_;
    protected unsafe cw* tolerances_;
    protected unsafe cy* pmiViewInfos_;
    protected unsafe cx* callouts_;
    protected unsafe eq* views_;
    protected unsafe er* datumReferenceFrames_;    
    
    protected unsafe co* datumReferenceFrameIds_;
    protected unsafe IGeoGdtBuilder *builder_;    
}
