/*
 * Each test runs kernel entry points on zeroed blocks from Native.Zeroed, writes inputs and reads
 * results at fixed byte offsets, and compares pointers as 4-byte ints, which works only because
 * that heap lies below 2 GB. The rod-load, OEM, Stoner and methodology tests check construction
 * and wiring, so that constructors clear what they own and reference setters place each pointer at
 * its slot. The compressor test runs the analysis steps in sequence on one unit and checks each
 * step's outputs before calling the next. The remaining tests pin the unit conversions and the
 * single-precision math helpers to known values.
 */
using System;
using eRCM_Kernel;
using Xunit;

public unsafe class KernelTests
{
    [Fact]
    public void RodLoadStorageClearsAndWires()
    {
        // The block is zeroed and then marked with 0xAB at chosen offsets, so only
        // ConstructNetRodLoads can have cleared them; a block that was only zeroed would pass even
        // if construction wrote nothing.
        var rodLoads = (classNetRodLoads*)Native.Zeroed(sizeof(classNetRodLoads));
        byte* p = (byte*)rodLoads;
        foreach (int offset in new[] { 17328, 20312, 23336, 55104, 55932, 81936 + 5776, 214800, 278336 })
        {
            p[offset] = 0xAB;
        }
        var main = Native.Zeroed<classMain>();
        var generic = Native.Zeroed<classGenericFunctions>();
        var kernel = Native.Zeroed<classKernel>();

        // Construction runs first and the wiring second. Offset 55932 lies just past the third
        // reference slot at 55928, so its check after wiring also shows the setter writes no
        // further.
        Module1.ConstructNetRodLoads(rodLoads);
        Module1.SetNetRodLoadsReferences(rodLoads, main, generic, kernel);

        foreach (int offset in new[] { 17328, 20312, 23336, 55104, 55932, 81936 + 5776, 214800, 278336 })
        {
            Assert.Equal(0, p[offset]);
        }
        Assert.Equal((int)main, *(int*)(p + 55920));
        Assert.Equal((int)generic, *(int*)(p + 55924));
        Assert.Equal((int)kernel, *(int*)(p + 55928));
    }

    [Fact]
    public void HeatCapacityRatioFollowsItsTemperatureAndPressureBands()
    {
        var oem = Native.Zeroed<classOEMSpecific>();
        var main = Native.Zeroed<classMain>();
        Module1.SetOEMSpecificReferences(oem, main);
        // SetOEMSpecificReferences stores the main pointer in the first 4 bytes of the OEM object.
        Assert.Equal((int)main, *(int*)oem);

        // Each pair of arguments is chosen so that its midpoint falls inside one band: 90 and 110
        // give 100, 400 and 410 give 405, and 450 and 470 give 460 (the 460 named in the comment
        // below). Below 15 in the 405 band the result is 0.0, but in the band at 440 and up it
        // falls back to the ideal-gas ratio.
        Assert.Equal(1.151, Module1.GetSpecificHeatRatio(oem, 90, 110, 400, 410));
        Assert.Equal(1.1634, Module1.GetSpecificHeatRatio(oem, 15, 25, 400, 410));
        Assert.Equal(0.0, Module1.GetSpecificHeatRatio(oem, 5, 10, 400, 410));
        Assert.Equal(1.1488, Module1.GetSpecificHeatRatio(oem, 90, 110, 420, 440));
        Assert.Equal(1.13, Module1.GetSpecificHeatRatio(oem, 40, 60, 420, 440));
        Assert.Equal(1.102, Module1.GetSpecificHeatRatio(oem, 15, 25, 420, 440));
        Assert.Equal(1.12, Module1.GetSpecificHeatRatio(oem, 900, 1100, 450, 470));
        Assert.Equal(1.124, Module1.GetSpecificHeatRatio(oem, 15, 25, 450, 470));
        // Below 15 at 440 and up: cp / (cp - R) from the ideal-gas heat capacity at 460 * 5/9.
        Assert.Equal(1.14872, Module1.GetSpecificHeatRatio(oem, 5, 10, 450, 470), 5);

        // Each band's lower bound, passed exactly, returns that band's value (band + 1), so every
        // bound is inclusive. The 14.9 case shows that anything under the first bound returns 0.0.
        double[] bands = { 15, 30, 100, 200, 300, 500, 800, 1000 };
        for (int band = 0; band < bands.Length; band++)
        {
            Assert.Equal(band + 1, Module1.SelectByAveragePressure(oem, bands[band], 1, 2, 3, 4, 5, 6, 7, 8));
        }
        Assert.Equal(0.0, Module1.SelectByAveragePressure(oem, 14.9, 1, 2, 3, 4, 5, 6, 7, 8));

        // The 12.0 case checks the closed form 1/(0.375/d + 1). The 9.99 case is checked against a
        // fixed expected value.
        Assert.Equal(0.96385542, Module1.GetDiameterFactor(oem, 9.99));
        Assert.Equal(1.0 / (0.375 / 12.0 + 1.0), Module1.GetDiameterFactor(oem, 12.0));
    }

    // One cylinder: 10 in bore, 2 in rods, 6 in stroke, 15 in connecting rod, 900 rpm. Head end
    // expands from discharge to suction by 40 degrees, compresses from 180 to 300 degrees; the
    // crank end is the same trace half a turn later.
    private static float HeadEndPressure(int angle)
    {
        // The trace is piecewise linear. At 20 degrees it gives 300 + (100 − 300)·20/40 = 200, and
        // at 240 it gives 100 + 200·60/120 = 200. Between 40 and 180 it stays flat at 100.
        const float suction = 100f, discharge = 300f;
        if (angle < 40) return discharge + (suction - discharge) * angle / 40f;
        if (angle <= 180) return suction;
        if (angle < 300) return suction + (discharge - suction) * (angle - 180) / 120f;
        return discharge;
    }

    [Fact]
    public void CompressorUnitAnalysisRunsStepByStep()
    {
        var unit = (MMSUnit*)Native.Zeroed(sizeof(MMSUnit));
        byte* u = (byte*)unit;
        // The input fields are written after InitializeUnit has run on the zeroed unit.
        Module1.InitializeUnit(unit, Native.Zeroed<classMain>(), null, null, null, null);
        *(int*)(u + 68) = 1;          // cylinders
        *(int*)(u + 76) = 900;        // rpm
        *(float*)(u + 84) = 6f;       // stroke
        *(float*)(u + 88) = 15f;      // connecting rod
        *(float*)(u + 92) = 14.7f;    // atmospheric pressure
        *(float*)(u + 96) = 14.73f;   // base pressure
        *(float*)(u + 100) = 60f;     // base temperature
        *(float*)(u + 104) = 80f;     // suction temperature
        *(float*)(u + 144) = 80f;     // lowest discharge temperature
        *(float*)(u + 184) = 10f;     // bore
        *(float*)(u + 224) = 2f;      // crank-end rod
        *(float*)(u + 264) = 2f;      // head-end rod
        *(float*)(u + 58948) = 1.26f; // k
        *(float*)(u + 88028) = 1f;
        foreach (int z in new[] { 87868, 87908, 87948, 87988 })
        {
            *(float*)(u + z) = 1f;
        }
        // Per-degree tables are filled in four parallel blocks: the angle in radians, its cosine,
        // the head-end trace, and the crank-end trace. The crank-end value at angle a is the
        // head-end value at (a + 180) mod 360, so crank end at 0 reads head end at 180, which is
        // 100.
        for (int angle = 0; angle < 360; angle++)
        {
            double radians = angle * Math.PI / 180.0;
            *(float*)(u + 89288 + angle * 4) = (float)radians;
            *(float*)(u + 119536 + angle * 4) = (float)Math.Cos(radians);
            *(float*)(u + 384 + angle * 4) = HeadEndPressure(angle);
            *(float*)(u + 14784 + angle * 4) = HeadEndPressure((angle + 180) % 360);
        }

        // With a 6 in stroke the half stroke is 3. The head-end area is (100 − 4)·π/4 ≈ 75.40 in².
        // The per-degree table at 105128 runs from 0 at 0 degrees to 1 at 180 degrees.
        Module1.CalculateGeometry(unit);
        Assert.Equal(3f, *(float*)(u + 89196));
        Assert.Equal((10.0 * 10.0 - 2.0 * 2.0) * Math.PI / 4.0, *(float*)(u + 89208), 3);
        Assert.Equal(0f, *(float*)(u + 105128), 5);
        Assert.Equal(1f, *(float*)(u + 105128 + 180 * 4), 5);

        Module1.SmoothCurves(unit);
        Assert.Equal(7, *(int*)(u + 119532)); // 900 rpm / 120 - 0.5, rounded up
        // At 90 degrees the head-end trace is flat at 100 over the whole smoothing window, so
        // smoothing leaves it at 100. Crank end at 270 reads that same flat stretch.
        Assert.Equal(100f, *(float*)(u + 58988 + 90 * 4), 3);
        Assert.Equal(100f, *(float*)(u + 73388 + 270 * 4), 3);

        // The ratio is formed from absolute pressures, with 14.7 added to both the smoothed
        // discharge at 0 degrees and the smoothed suction at 180. Smoothing at 0 degrees averages
        // in the falling expansion values, so discharge comes out at or below 300. In this
        // single-cylinder setup, the second value read at 87828 equals the first.
        Module1.CalculateRatios(unit);
        float ratio = *(float*)(u + 87788);
        float smoothedDischarge = *(float*)(u + 58988), smoothedSuction = *(float*)(u + 58988 + 180 * 4);
        Assert.InRange(smoothedDischarge, 250f, 300f);
        Assert.Equal((smoothedDischarge + 14.7f) / (smoothedSuction + 14.7f), ratio, 4);
        Assert.Equal(ratio, *(float*)(u + 87828), 4);

        Module1.CalculateDischargeTemperatures(unit);
        // This is the isentropic rise T2 = T1·r^((k−1)/k) in Rankine with k = 1.26. If the ratio
        // were 314.7/114.7 ≈ 2.74, the result would be about 539.67·1.23 − 459.67 ≈ 205 °F.
        double discharge = Math.Pow(ratio, 0.26 / 1.26) * (80 + 459.67) - 459.67;
        Assert.Equal(discharge, *(float*)(u + 58428), 1);

        Module1.ComputeCrossingFractions(unit);
        float suctionEfficiency = *(float*)(u + 58348);
        Assert.InRange(suctionEfficiency, 0.8f, 0.9f); // 1 - swept fraction a little past 40 degrees
        Assert.InRange(*(float*)(u + 58268), 0.25f, 0.45f); // stroke left where discharge opens, near 283 degrees

        Module1.ComputeClearances(unit);
        Assert.InRange(*(float*)(u + 58668), 0.05f, 0.5f);

        // Both capacity outputs must be positive once the crossing fractions and clearances
        // computed by the earlier steps are in place.
        Module1.ComputeCapacities(unit);
        float headEndCapacity = *(float*)(u + 58588);
        Assert.True(headEndCapacity > 0f);
        Assert.True(*(float*)(u + 58508) > 0f);

        // A crank-end trace that never comes back to its start level within the cycle: the scan
        // stops at the cycle's end and does not run on into the second cylinder's trace.
        *(int*)(u + 68) = 2;
        // Geometry is recomputed for two cylinders. The write at 73388 sets the crank-end trace's
        // starting level to 90, which the first cylinder's smoothed trace (100 and up) never
        // returns to.
        Module1.CalculateGeometry(unit);
        *(float*)(u + 73388) = 90f;
        // 74828 is 73388 plus 360·4 bytes, so this block starts right after the first trace. Its
        // values run from 80 to 280 and would cross 90, so a scan that ran on would find a
        // crossing here instead of giving the expected 0.001.
        for (int angle = 0; angle < 360; angle++)
        {
            *(float*)(u + 74828 + angle * 4) = HeadEndPressure(angle) - 20f;
        }
        Module1.ComputeCrossingFractions(unit);
        Assert.Equal(0.001f, *(float*)(u + 58388));
    }

    [Fact]
    public void ConversionsAndWaterVapourPressure()
    {
        // A zero reading with 14.696 atmospheric converts to 1.0, and 100 survives a round trip.
        // 212 maps to 373.15 and back, which matches Fahrenheit to kelvin.
        Assert.Equal(1.0, Module1.ConvertPressure(null, 0, 1, 14.696, 0.0), 3);
        Assert.Equal(100.0, Module1.ConvertPressure(null, 1, 0, 14.696, Module1.ConvertPressure(null, 0, 1, 14.696, 100.0)), 6);
        Assert.Equal(373.14, Module1.ConvertTemperature(null, 0, 1, 212.0), 2);
        Assert.Equal(212.0, Module1.ConvertTemperature(null, 1, 0, 373.15), 6);
        // The flow conversion uses molar mass 18.0 at base 14.73 and 519.67. The forward result
        // must be positive, and converting back must recover 10.0.
        double massFlow = Module1.ConvertFlowrate(null, 0, 1, 18.0, 14.73, 519.67, 10.0);
        Assert.True(massFlow > 0);
        Assert.Equal(10.0, Module1.ConvertFlowrate(null, 1, 0, 18.0, 14.73, 519.67, massFlow), 4);

        // At 212 the vapour pressure is about 14.7. At 31.9, just below 32, the function returns
        // exactly 0.0.
        Assert.InRange(Module1.GetWaterVaporPressure(null, 212.0), 14.65, 14.75); // boiling point: 1 atm
        Assert.Equal(0.0, Module1.GetWaterVaporPressure(null, 31.9));
    }

    [Fact]
    public void KernelWiringAndSinglePrecisionMath()
    {
        var stoner = Native.Zeroed<classStonerExports>();
        var main = Native.Zeroed<classMain>();
        var kernel = Native.Zeroed<classKernel>();
        // SetStonerExportsReferences writes main at +0 and kernel at +4.
        Module1.SetStonerExportsReferences(stoner, main, kernel);
        Assert.Equal((int)main, *(int*)stoner);
        Assert.Equal((int)kernel, *(int*)((byte*)stoner + 4));

        var methodologies = Native.Zeroed<classMethodologies>();
        *(byte*)methodologies = 0xFF;
        Assert.True(Module1.ConstructMethodologies(methodologies) == methodologies);
        Assert.Equal(0, *(byte*)methodologies);

        // Twenty CubeRootStep calls starting from 1 must settle at 3, the cube root of 27, within
        // five decimals.
        float x = 1f;
        for (int i = 0; i < 20; i++)
        {
            x = Module1.CubeRootStep(x, 27f);
        }
        Assert.Equal(3f, x, 5);

        // Power takes an integer exponent, so 2^10 must come out exactly 1024. The lowercase
        // helpers work in single precision.
        Assert.Equal(1024.0, Module1.Power(2f, 10));
        Assert.Equal(-1f, Module1.cosf((float)Math.PI), 5);
        Assert.Equal(1f, Module1.sin((float)Math.PI / 2f), 5);
        Assert.Equal(8f, Module1.powf(2f, 3f), 5);
        Assert.Equal(1f, Module1.log((float)Math.E), 5);
    }
}
