/*
 * Builds Z-method objects for mixtures given as component numbers and mole fractions, passed as
 * 1-based arrays with index 0 unused. LoadComponentParameters must run before CharacterizeMixture.
 * To find Z at a temperature and pressure, BracketDensity brackets the density and ZAt bisects it
 * against ComputePressure. The tests check a methane reference value, the direction in which
 * heavier components or nitrogen move Z, the zero-density limit, and the clamping of the
 * molar-mass index.
 */
using eRCM_Kernel;
using Xunit;

public unsafe class ZMethodsTests
{
    // A Z-method object characterized for a mixture of components (the method's numbering).
    private static classZMethods* Characterized(int[] components, double[] fractions)
    {
        var z = Module1.ConstructZMethods((classZMethods*)Native.Zeroed(sizeof(classZMethods)));
        // The arrays get Length + 1 slots because index 0 is skipped.
        int* cid = stackalloc int[components.Length + 1];
        double* x = stackalloc double[components.Length + 1];
        for (int i = 0; i < components.Length; i++)
        {
            cid[i + 1] = components[i];
            x[i + 1] = fractions[i];
        }
        Module1.LoadComponentParameters(z, components.Length, cid);
        Module1.CharacterizeMixture(z, components.Length, x);
        return z;
    }

    // Z at t (K) and p (MPa): density bracketed by BracketDensity, then bisected on ComputePressure.
    private static double ZAt(classZMethods* z, double t, double p)
    {
        int code = 0, liquid = 0;
        double rho, low, high, pLow, pHigh;
        Module1.BracketDensity(z, &code, t, p, &rho, &low, &high, &pLow, &pHigh, &liquid);
        // Eighty halvings shrink the bracket by 2^−80, far below double resolution. low always
        // stays on the side where the computed pressure does not exceed p.
        for (int i = 0; i < 80; i++)
        {
            rho = (low + high) * 0.5;
            if (Module1.ComputePressure(z, rho, t) > p) high = rho; else low = rho;
        }
        return Module1.ComputeZ(z, low, t);
    }

    [Fact]
    public void MethaneVirialCoefficientAndCompressibility()
    {
        var z = Characterized(new[] { 1 }, new[] { 1.0 });
        // ComputeZ is called here only for its side effect: it fills the mixture's second virial
        // coefficient at +23776.
        Module1.ComputeZ(z, 1.0, 300.0);
        double bMix = *(double*)((byte*)z + 23776);
        Assert.InRange(bMix, -0.045, -0.041);
        // Methane at 300 K and 10 MPa: 4.687 mol/dm3, Z 0.8554; the method's uncertainty is 0.1 %.
        Assert.InRange(ZAt(z, 300.0, 10.0), 0.8554 * 0.999, 0.8554 * 1.001);
    }

    [Fact]
    public void MixturesMoveZTheWayTheirComponentsDo()
    {
        double methane = ZAt(Characterized(new[] { 1 }, new[] { 1.0 }), 300.0, 5.0);
        double heavier = ZAt(Characterized(new[] { 1, 4, 5 }, new[] { 0.85, 0.10, 0.05 }), 300.0, 5.0);
        double withNitrogen = ZAt(Characterized(new[] { 1, 2 }, new[] { 0.8, 0.2 }), 300.0, 5.0);
        // At 300 K and 5 MPa, adding ethane-range heavier components lowers Z, and adding nitrogen
        // raises it.
        Assert.True(heavier < methane);
        Assert.True(withNitrogen > methane);

        var z = Characterized(new[] { 1, 4, 5 }, new[] { 0.85, 0.10, 0.05 });
        // As density approaches zero, Z approaches 1 for any mixture.
        Assert.Equal(1.0, Module1.ComputeZ(z, 1e-9, 300.0), 7);
    }

    [Fact]
    public void BracketDensityBracketsTheGasPressure()
    {
        var z = Characterized(new[] { 1, 2, 3 }, new[] { 0.9, 0.07, 0.03 });
        int code = 0, liquid = 0;
        double rho, low, high, pLow, pHigh;
        Module1.BracketDensity(z, &code, 280.0, 6.0, &rho, &low, &high, &pLow, &pHigh, &liquid);
        Assert.Equal(0, code);
        Assert.True(low < high);
        Assert.True(pLow < 6.0 && 6.0 < pHigh);
    }

    [Fact]
    public void GetTableValueGivesMolarMassesAndClampsItsIndex()
    {
        var z = Module1.ConstructZMethods((classZMethods*)Native.Zeroed(sizeof(classZMethods)));
        int n = 0;
        // The index is clamped to 0..20 and written back: −3 becomes 0, giving methane's 16.043,
        // and 25 becomes 20.
        Assert.Equal(16.043, Module1.GetTableValue(z, &n));
        n = -3;
        Assert.Equal(16.043, Module1.GetTableValue(z, &n));
        Assert.Equal(0, n);
        n = 25;
        Assert.Equal(39.948, Module1.GetTableValue(z, &n)); // argon
        Assert.Equal(20, n);
    }
}
