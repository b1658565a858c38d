/*
 * Numeric and storage routines for the kernel's native-layout objects, all working through fixed
 * byte offsets into structs laid out elsewhere. The ZMethods group keeps per-mode state chosen by
 * an int at offset 19008. LoadComponentParameters fills that mode's component and pair tables, and
 * ComputeZ and ComputePressure evaluate a density-and-temperature series from them. BracketDensity
 * steps density through ComputeZ until the computed pressure brackets a target. The OEM helpers
 * pick values from pressure and temperature bands. The directory functions run a Windows directory
 * search over a malloc'd 1140-byte block that holds the search handle, a cached-entry flag and the
 * search pattern at fixed offsets.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Stores the three collaborator addresses in 4-byte slots at 55920, 55924 and 55928, so this
    /// layout assumes 32-bit addresses; no other field is touched.
    /// </summary>
    internal static unsafe void SetNetRodLoadsReferences(eRCM_Kernel.classNetRodLoads* self, eRCM_Kernel.classMain* TheClassMainObj, eRCM_Kernel.classGenericFunctions* TheClassGenericFunctions, eRCM_Kernel.classKernel* TheClassKernelObj)
    {
        byte* p = (byte*)self;
        *(int*)(p + 55920) = (int)TheClassMainObj;
        *(int*)(p + 55924) = (int)TheClassGenericFunctions;
        *(int*)(p + 55928) = (int)TheClassKernelObj;
    }

    /// <summary>
    /// Sets every rod-load field the constructor relies on to zero: scalar doubles, the counters at
    /// 214784 to 214796, and the 361-entry arrays that the loop below clears one row at a time.
    /// </summary>
    internal static unsafe void ClearNetRodLoads(eRCM_Kernel.classNetRodLoads* self)
    {
        byte* p = (byte*)self;
        *(double*)(p + 17328) = 0;
        *(double*)(p + 17336) = 0;
        *(double*)(p + 17344) = 0;
        *(double*)(p + 17352) = 0;
        *(double*)(p + 17360) = 0;
        *(double*)(p + 17368) = 0;
        *(double*)(p + 20264) = 0;
        *(double*)(p + 20272) = 0;
        *(double*)(p + 20280) = 0;
        *(double*)(p + 20288) = 0;
        *(double*)(p + 20296) = 0;
        *(double*)(p + 20304) = 0;
        *(int*)(p + 20312) = 0;
        *(double*)(p + 20320) = 0;
        *(double*)(p + 20328) = 0;
        *(sbyte*)(p + 55932) = 0;
        *(int*)(p + 55936) = 0;
        *(int*)(p + 214784) = 0;
        *(int*)(p + 214788) = 0;
        *(int*)(p + 214792) = 0;
        *(int*)(p + 214796) = 0;
        // singles and pairs are contiguous regions filled row by row: 11 doubles per row from
        // 23336 and 22 per row from 214800. After 361 rows singles ends at 55104 and pairs ends
        // exactly at 278336, the flag byte cleared last.
        byte* singles = p + 23336;
        byte* pairs = p + 214800;
        // row starts 5776 bytes in so the negative offsets below reach the first two arrays; each
        // array is 361 doubles (2888 bytes) long, and row advances 8 bytes per pass.
        byte* row = p + 5776;
        uint rows = 361u;
        // Eight separate 361-entry arrays have their current row zeroed here, at row offsets from
        // -5776 up to 14672.
        do
        {
            *(double*)(row - 5776) = 0;
            *(double*)(row - 2888) = 0;
            *(double*)row = 0;
            *(double*)(row + 2888) = 0;
            *(double*)(row + 5776) = 0;
            *(double*)(row + 8664) = 0;
            *(double*)(row + 11600) = 0;
            *(double*)(row + 14672) = 0;
            // Five grids of 11 columns each, spaced 31768 bytes (11 × 2888) apart; each column is
            // itself a 361-entry array, so stepping cell by 2888 moves to the next column at the
            // same row.
            byte* cell = row + 81936;
            uint cells = 11u;
            do
            {
                *(double*)(cell - 31768) = 0;
                *(double*)cell = 0;
                *(double*)(cell + 31768) = 0;
                *(double*)(cell + 63536) = 0;
                *(double*)(cell + 95304) = 0;
                cell += 2888;
            } while (--cells > 0u);
            // Two blocks of 11 doubles, so 22 consecutive doubles per row; block carries the end
            // address forward so the next row continues where this one stopped.
            byte* block = pairs;
            uint blocks = 2u;
            do
            {
                byte* pairCell = block;
                uint pairCount = 11u;
                do
                {
                    *(double*)pairCell = 0;
                    pairCell += 8;
                } while (--pairCount > 0u);
                block = pairCell;
            } while (--blocks > 0u);
            // 11 consecutive doubles per row; singleCell likewise carries the position forward to
            // the next row.
            byte* singleCell = singles;
            uint singleCount = 11u;
            do
            {
                *(double*)singleCell = 0;
                singleCell += 8;
            } while (--singleCount > 0u);
            row += 8;
            pairs = block;
            singles = singleCell;
        } while (--rows > 0u);
        *(double*)(p + 20336) = 0;
        *(double*)(p + 20392) = 0;
        *(double*)(p + 20344) = 0;
        *(double*)(p + 20400) = 0;
        *(double*)(p + 20352) = 0;
        *(double*)(p + 20408) = 0;
        *(double*)(p + 20360) = 0;
        *(double*)(p + 20416) = 0;
        *(double*)(p + 20368) = 0;
        *(double*)(p + 20424) = 0;
        *(double*)(p + 20376) = 0;
        *(double*)(p + 20432) = 0;
        *(double*)(p + 20384) = 0;
        *(double*)(p + 20440) = 0;
        *(double*)(p + 55104) = 0;
        *(double*)(p + 55136) = 0;
        *(double*)(p + 55168) = 0;
        *(double*)(p + 55200) = 0;
        *(double*)(p + 55232) = 0;
        *(double*)(p + 55264) = 0;
        *(double*)(p + 55296) = 0;
        *(double*)(p + 55328) = 0;
        *(double*)(p + 55336) = 0;
        *(double*)(p + 55344) = 0;
        *(double*)(p + 55424) = 0;
        *(double*)(p + 55456) = 0;
        *(double*)(p + 55488) = 0;
        *(double*)(p + 55520) = 0;
        *(double*)(p + 55552) = 0;
        *(double*)(p + 55584) = 0;
        *(double*)(p + 55616) = 0;
        *(double*)(p + 55648) = 0;
        *(double*)(p + 55856) = 0;
        *(double*)(p + 55888) = 0;
        *(double*)(p + 55744) = 0;
        *(double*)(p + 55776) = 0;
        *(int*)(p + 55808) = 0;
        *(double*)(p + 55112) = 0;
        *(double*)(p + 55144) = 0;
        *(double*)(p + 55176) = 0;
        *(double*)(p + 55208) = 0;
        *(double*)(p + 55240) = 0;
        *(double*)(p + 55272) = 0;
        *(double*)(p + 55304) = 0;
        *(double*)(p + 55352) = 0;
        *(double*)(p + 55360) = 0;
        *(double*)(p + 55368) = 0;
        *(double*)(p + 55432) = 0;
        *(double*)(p + 55464) = 0;
        *(double*)(p + 55496) = 0;
        *(double*)(p + 55528) = 0;
        *(double*)(p + 55560) = 0;
        *(double*)(p + 55592) = 0;
        *(double*)(p + 55624) = 0;
        *(double*)(p + 55656) = 0;
        *(double*)(p + 55864) = 0;
        *(double*)(p + 55896) = 0;
        *(double*)(p + 55752) = 0;
        *(double*)(p + 55784) = 0;
        *(int*)(p + 55812) = 0;
        *(double*)(p + 55120) = 0;
        *(double*)(p + 55152) = 0;
        *(double*)(p + 55184) = 0;
        *(double*)(p + 55216) = 0;
        *(double*)(p + 55248) = 0;
        *(double*)(p + 55280) = 0;
        *(double*)(p + 55312) = 0;
        *(double*)(p + 55376) = 0;
        *(double*)(p + 55384) = 0;
        *(double*)(p + 55392) = 0;
        *(double*)(p + 55440) = 0;
        *(double*)(p + 55472) = 0;
        *(double*)(p + 55504) = 0;
        *(double*)(p + 55536) = 0;
        *(double*)(p + 55568) = 0;
        *(double*)(p + 55600) = 0;
        *(double*)(p + 55632) = 0;
        *(double*)(p + 55664) = 0;
        *(double*)(p + 55872) = 0;
        *(double*)(p + 55904) = 0;
        *(double*)(p + 55760) = 0;
        *(double*)(p + 55792) = 0;
        *(int*)(p + 55816) = 0;
        *(double*)(p + 55128) = 0;
        *(double*)(p + 55160) = 0;
        *(double*)(p + 55192) = 0;
        *(double*)(p + 55224) = 0;
        *(double*)(p + 55256) = 0;
        *(double*)(p + 55288) = 0;
        *(double*)(p + 55320) = 0;
        *(double*)(p + 55400) = 0;
        *(double*)(p + 55408) = 0;
        *(double*)(p + 55416) = 0;
        *(double*)(p + 55448) = 0;
        *(double*)(p + 55480) = 0;
        *(double*)(p + 55512) = 0;
        *(double*)(p + 55544) = 0;
        *(double*)(p + 55576) = 0;
        *(double*)(p + 55608) = 0;
        *(double*)(p + 55640) = 0;
        *(double*)(p + 55672) = 0;
        *(double*)(p + 55880) = 0;
        *(double*)(p + 55912) = 0;
        *(double*)(p + 55768) = 0;
        *(double*)(p + 55800) = 0;
        *(int*)(p + 55820) = 0;
        *(double*)(p + 55680) = 0;
        *(double*)(p + 55712) = 0;
        *(double*)(p + 55688) = 0;
        *(double*)(p + 55720) = 0;
        *(double*)(p + 55696) = 0;
        *(double*)(p + 55728) = 0;
        *(double*)(p + 55704) = 0;
        *(double*)(p + 55736) = 0;
        *(sbyte*)(p + 278336) = 0;
    }

    /// <summary>
    /// Placement form of new: returns _Where unchanged without allocating, and ignores size and
    /// tag, so the caller supplies the storage.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, ad.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Returns a tabulated ratio chosen from the average of the two temperatures (DT0) and of the
    /// two pressures (P0). Below 420 it is 1.151 for P0 ≥ 30 and 1.1634 for 15 to 30. From 420 up
    /// to 440 it is 1.1488 for P0 ≥ 100, 1.13 from 30 and 1.102 from 15. Both bands return 0 when
    /// P0 &lt; 15. Above that it is 1.12 for P0 ≥ 30 and 1.124 from 15. self is not read.
    /// </summary>
    internal static unsafe double GetSpecificHeatRatio(eRCM_Kernel.classOEMSpecific* self, double InletPress, double OutletPress, double InletTemp, double OutletTemp)
    {
        double result;
        double ratioLow;
        double ratioMid;
        double ratioHigh;
        double DT0 = (InletTemp + OutletTemp) * 0.50;
        double P0 = (InletPress + OutletPress) * 0.50;
        // Temperature bands are tested in order: below 420, below 440, then everything higher,
        // where only a P0 under 15 reaches the formula.
        if (DT0 < 420.0)
        {
            if (P0 >= 1000.0)
            {
                ratioLow = 1.151;
            }
            else if (P0 >= 800.0)
            {
                ratioLow = 1.151;
            }
            else if (P0 >= 500.0)
            {
                ratioLow = 1.151;
            }
            else if (P0 >= 300.0)
            {
                ratioLow = 1.151;
            }
            else if (P0 >= 200.0)
            {
                ratioLow = 1.151;
            }
            else if (P0 >= 100.0)
            {
                ratioLow = 1.151;
            }
            else if (P0 >= 30.0)
            {
                ratioLow = 1.151;
            }
            else if (P0 >= 15.0)
            {
                ratioLow = 1.1634;
            }
            else
            {
                ratioLow = 0.0;
            }
            return ratioLow;
        }
        if (DT0 < 440.0)
        {
            if (P0 >= 1000.0)
            {
                ratioMid = 1.1488;
            }
            else if (P0 >= 800.0)
            {
                ratioMid = 1.1488;
            }
            else if (P0 >= 500.0)
            {
                ratioMid = 1.1488;
            }
            else if (P0 >= 300.0)
            {
                ratioMid = 1.1488;
            }
            else if (P0 >= 200.0)
            {
                ratioMid = 1.1488;
            }
            else if (P0 >= 100.0)
            {
                ratioMid = 1.1488;
            }
            else if (P0 >= 30.0)
            {
                ratioMid = 1.13;
            }
            else if (P0 >= 15.0)
            {
                ratioMid = 1.102;
            }
            else
            {
                ratioMid = 0.0;
            }
            return ratioMid;
        }
        if (P0 >= 15.0)
        {
            if (P0 >= 1000.0)
            {
                ratioHigh = 1.12;
            }
            else if (P0 >= 800.0)
            {
                ratioHigh = 1.12;
            }
            else if (P0 >= 500.0)
            {
                ratioHigh = 1.12;
            }
            else if (P0 >= 300.0)
            {
                ratioHigh = 1.12;
            }
            else if (P0 >= 200.0)
            {
                ratioHigh = 1.12;
            }
            else if (P0 >= 100.0)
            {
                ratioHigh = 1.12;
            }
            else if (P0 >= 30.0)
            {
                ratioHigh = 1.12;
            }
            else
            {
                ratioHigh = 1.124;
            }
            result = ratioHigh;
        }
        else
        {
            // In this branch DT0 is scaled by afx (5/9) and fed to a cubic r, and r/(r -
            // 1.98586118) is returned. For DT0 = 500 the scaled value is 277.78, the cubic gives
            // 16.551, and the result is 16.551 / 14.566 ≈ 1.136.
            DT0 = DT0 * afx;
            result = ((DT0 * 7.678E-09 - 3.789E-05) * DT0 + 0.07314998) * DT0 - 1.009;
            result = result / (result - 1.98586118);
        }
        return result;
    }

    /// <summary>
    /// Returns the argument for the band AvgPressure falls in, each lower bound inclusive: ≥1000
    /// gives A8, ≥800 A7, ≥500 A6, ≥300 A5, ≥200 A4, ≥100 a3, ≥30 a2, ≥15 A1. Anything below 15,
    /// negatives and NaN included, gives 0. For 250 the result is A4.
    /// </summary>
    internal static unsafe double SelectByAveragePressure(eRCM_Kernel.classOEMSpecific* self, double AvgPressure, double A1, double a2, double a3, double A4, double A5, double A6, double A7, double A8)
    {
        double result;
        if (AvgPressure >= 1000.0)
        {
            result = A8;
        }
        else if (AvgPressure >= 800.0)
        {
            result = A7;
        }
        else if (AvgPressure >= 500.0)
        {
            result = A6;
        }
        else if (AvgPressure >= 300.0)
        {
            result = A5;
        }
        else if (AvgPressure >= 200.0)
        {
            result = A4;
        }
        else if (AvgPressure >= 100.0)
        {
            result = a3;
        }
        else if (AvgPressure >= 30.0)
        {
            result = a2;
        }
        else if (AvgPressure >= 15.0)
        {
            result = A1;
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// From 10 up the factor is 1/(0.375/CylDiam + 1), so 12 gives 1/1.03125 ≈ 0.9697. Below 10 it
    /// returns the fixed 0.96385542, which is the formula's value at exactly 10 (1/1.0375), so the
    /// curve is continuous there and flat below it.
    /// </summary>
    internal static unsafe double GetDiameterFactor(eRCM_Kernel.classOEMSpecific* self, double CylDiam)
    {
        double result;
        if (CylDiam < 10.0)
        {
            result = 0.96385542;
            return result;
        }
        result = 1.0 / (0.375 / CylDiam + 1.0);
        return result;
    }

    /// <summary>
    /// Stores the main object address in the first 4 bytes of self.
    /// </summary>
    internal static unsafe void SetOEMSpecificReferences(eRCM_Kernel.classOEMSpecific* self, eRCM_Kernel.classMain* TheClassMainObj)
    {
        *(int*)self = (int)TheClassMainObj;
    }

    internal static unsafe void* @new(uint size, void* _Where, w.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Stores the main object at offset 0 and the kernel object at offset 4, each as a 4-byte
    /// address.
    /// </summary>
    internal static unsafe void SetStonerExportsReferences(eRCM_Kernel.classStonerExports* self, eRCM_Kernel.classMain* TheClassMainObj, eRCM_Kernel.classKernel* TheClassKernelObj)
    {
        *(int*)self = (int)TheClassMainObj;
        *(int*)((byte*)self + 4) = (int)TheClassKernelObj;
    }

    internal static unsafe void* @new(uint size, void* _Where, v.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// One Halley step toward the cube root of R: x(x³ + 2R)/(2x³ + R). From x = 1 with R = 8 it
    /// gives 17/10 = 1.7, and repeated calls approach 2. x = 0 with R = 0 divides zero by zero.
    /// </summary>
    internal static float CubeRootStep(float x, float R)
    {
        float cube = x * x * x;
        return (cube + R + R) * x / (cube * 2f + R);
    }

    /// <summary>
    /// Pressure for density d and temperature t: the current mode's constant at 23440, which
    /// LoadComponentParameters sets to 0.00831451, times ComputeZ(d, t), times d and t. ComputeZ
    /// runs before the constant is read.
    /// </summary>
    internal static unsafe double ComputePressure(eRCM_Kernel.classZMethods* self, double d, double t)
    {
        byte* p = (byte*)self;
        double zd = ComputeZ(self, d, t) * d;
        int mode = *(int*)(p + 19008);
        return *(double*)(p + 23440 + mode * 8) * zd * t;
    }

    /// <summary>
    /// Evaluates the series for the mode at offset 19008. The last temperature used for that mode
    /// is cached at 23384, and a different t calls bzd first. LoadComponentParameters sets that
    /// cache to 0, so the first call after loading with any nonzero t goes through bzd.
    /// </summary>
    internal static unsafe double ComputeZ(eRCM_Kernel.classZMethods* self, double d, double t)
    {
        byte* p = (byte*)self;
        int mode = *(int*)(p + 19008);
        if (t != *(double*)(p + 23384 + mode * 8))
        {
            bzd(self, t, mode);
        }
        // The mode is read again after bzd, and t is stored as the cached temperature even when it
        // already matched.
        mode = *(int*)(p + 19008);
        *(double*)(p + 23384 + mode * 8) = t;
        mode = *(int*)(p + 19008);
        // x is the density scaled by the mode's factor at 23832; BracketDensity uses the inverse
        // of the same factor as its density ceiling.
        double x = *(double*)(p + 23832 + mode * 8) * d;
        double x2 = x * x;
        double x3 = x2 * x;
        double x4 = x3 * x;
        double x5 = x4 * x;
        double x6 = x5 * x;
        double x7 = x6 * x;
        double x8 = x7 * x;
        double exp1 = System.Math.Exp(-x);
        double exp2 = System.Math.Exp(-x2);
        double exp3 = System.Math.Exp(-x3);
        double exp4 = System.Math.Exp(-x4);
        // The mode's 46 coefficients start at 19120, with a 472-byte (59-double) stride between
        // modes; bMix at 23776 supplies the linear 1 + bMix·d term.
        double* z = (double*)(p + mode * 472 + 19120);
        double bMix = *(double*)(p + 23776 + mode * 8);
        double twoX2 = x2 * 2.0;
        double threeX3 = x3 * 3.0;
        double fourX4 = x4 * 4.0;
        double twoMinusFourX4 = 2.0 - fourX4;
        // Most groups have the form xⁿ(n − k·xᵏ)·exp(−xᵏ), or n·xⁿ when there is no exponential.
        // Every group carries a power of x, so at d = 0 the whole sum reduces to 1.
        return (z[2] + z[1] + z[3]) * x * (exp2 - 1.0 - twoX2 * exp2)
            + ((exp3 - 1.0 - threeX3 * exp3) * (z[0] * x) + (bMix * d + 1.0))
            + (z[5] + z[4]) * x * (exp4 - 1.0 - fourX4 * exp4)
            + (z[7] + z[6]) * x2 * 2.0
            + (z[9] + z[8] + z[10]) * x2 * (2.0 - twoX2) * exp2
            + (z[12] + z[11] + z[13]) * x2 * twoMinusFourX4 * exp4
            + z[14] * x2 * twoMinusFourX4 * exp4
            + z[15] * x3 * 3.0
            + (z[17] + z[16]) * x3 * (3.0 - x) * exp1
            + (z[19] + z[18]) * x3 * (3.0 - twoX2) * exp2
            + (z[21] + z[20]) * x3 * (3.0 - threeX3) * exp3
            + (z[23] + z[22] + z[24]) * x3 * (3.0 - fourX4) * exp4
            + (z[26] + z[25]) * x4 * 4.0
            + (z[28] + z[27] + z[29]) * x4 * (4.0 - twoX2) * exp2
            + (z[31] + z[30]) * x4 * (4.0 - fourX4) * exp4
            + z[32] * x5 * 5.0
            + (z[34] + z[33]) * x5 * (5.0 - twoX2) * exp2
            + (z[36] + z[35]) * x5 * (5.0 - fourX4) * exp4
            + z[37] * x6 * 6.0
            + z[38] * x6 * (6.0 - twoX2) * exp2
            + z[39] * x7 * 7.0
            + z[40] * x7 * (7.0 - twoX2) * exp2
            + z[41] * x8 * (8.0 - x) * exp1
            + (z[43] + z[42]) * x8 * (8.0 - twoX2) * exp2
            + (z[45] + z[44]) * (x8 * x) * (9.0 - twoX2) * exp2;
    }

    /// <summary>
    /// Writes to *BMix the mode's coefficients times powers of t from t^6 down to t^-12.5. The
    /// coefficients come from a 19-double block at 22328 + 152·mode, of which 18 are used. t must
    /// be positive: a negative t makes the square root NaN and zero gives infinities.
    /// </summary>
    internal static unsafe void ComputeBMix(eRCM_Kernel.classZMethods* self, double t, double* BMix)
    {
        byte* p = (byte*)self;
        double sqrtT = Math.Sqrt(t);
        double t2 = t * t;
        double t3 = t2 * t;
        double t35 = t3 * sqrtT;
        double t45 = t35 * t;
        double t6 = t3 * t3;
        double t75 = t6 * t * sqrtT;
        double t95 = t75 * t2;
        double t12 = t95 * sqrtT * t2;
        int mode = *(int*)(p + 19008);
        double* coef = (double*)(p + mode * 152 + 22328);
        double invSqrtT = 1.0 / sqrtT;
        double invT2 = 1.0 / t2;
        *BMix = coef[1] * invSqrtT + coef[0] + coef[2] / t + coef[3] / t35 + coef[4] * sqrtT + coef[5] / t45 + coef[6] * invSqrtT + coef[7] / t75 + coef[8] / t95 + coef[9] / t6 + coef[10] / t12 + coef[11] / (t12 * sqrtT) + coef[12] * t6 + coef[13] * invT2 + coef[14] / t3 + coef[15] * invT2 + coef[16] * invT2 + coef[17] / (t45 * t45 * t2);
    }

    /// <summary>
    /// Searches for two densities at temperature t whose pressures, from ComputeZ, bracket the
    /// target P. On success it writes both densities with their pressures, sets LiquidFormFlag to 0
    /// and leaves Code at 0 (doubling steps) or 2 (fixed steps after the ceiling). Code 1 means the
    /// pressure stopped rising, and Code 3 means 200 passes ended without a bracket.
    /// </summary>
    internal static unsafe void BracketDensity(eRCM_Kernel.classZMethods* self, int* Code, double t, double P, double* Rho, double* RhoL, double* RhoH, double* PRhoL, double* PRhoH, int* LiquidFormFlag)
    {
        byte* p = (byte*)self;
        *Code = 0;
        double lowRho = 0.0;
        double lowP = 0.0;
        int mode = *(int*)(p + 19008);
        // The density ceiling is the inverse of the mode's scale factor, raised twentyfold when t
        // exceeds 1.2593 times the mode's value at 23944.
        double rhoMax = 1.0 / *(double*)(p + 23832 + mode * 8);
        if (t > *(double*)(p + 23944 + mode * 8) * 1.2593)
        {
            rhoMax = rhoMax * 20.0;
        }
        // The starting guess comes from the ideal volume V = R·t/P: when |bMix| is under 16.7% of
        // V the guess is 0.95/(bMix + V), otherwise 1.15/V. For R = 0.00831451, t = 300 and P = 5,
        // V ≈ 0.4989; with bMix = 0.01 the guess is 0.95/0.5089 ≈ 1.867 and the first step 0.0933.
        double idealVolume = *(double*)(p + 23440 + mode * 8) * t / P;
        double bMix = *(double*)(p + 23776 + mode * 8);
        double rho;
        if (Math.Abs(bMix) < idealVolume * 0.167)
        {
            rho = 0.95 / (bMix + idealVolume);
        }
        else
        {
            rho = 1.15 / idealVolume;
        }
        double step = rho * 0.05;
        double iteration = 1.0;
        bool liquid = false;
        do
        {
            // The first time the ceiling is crossed the search switches to Code 2. It restarts
            // from the last accepted density with a fixed step of P/(20·R·t) plus 1% of the gap up
            // to the ceiling. Once Code is 2 this branch is never taken again, so density may then
            // pass the ceiling.
            if (*Code != 2 && rho > rhoMax)
            {
                *Code = 2;
                step = P / (*(double*)(p + 23440 + *(int*)(p + 19008) * 8) * t * 20.0) + (rhoMax - lowRho) * 0.01;
                rho = step + lowRho;
            }
            else
            {
                // This is the same pressure ComputePressure returns, written inline.
                double zRho = ComputeZ(self, rho, t) * rho;
                double pressure = *(double*)(p + 23440 + *(int*)(p + 19008) * 8) * zRho * t;
                // The first pressure above the target closes the bracket between the previous
                // point and this one. lowRho and lowP start at 0, so a first guess already above P
                // brackets from zero.
                if (pressure > P)
                {
                    *RhoL = lowRho;
                    *PRhoL = lowP;
                    *RhoH = rho;
                    *PRhoH = pressure;
                    *LiquidFormFlag = 0;
                    return;
                }
                // A pressure no higher than the previous one ends the search as Code 1, with Rho
                // at the last accepted density; if the very first guess gives a pressure of 0 or
                // less, Rho is 0.
                if (!(pressure > lowP))
                {
                    liquid = true;
                    break;
                }
                int code = *Code;
                if (code == 2)
                {
                    lowRho = rho;
                    lowP = pressure;
                    rho = step + rho;
                }
                else
                {
                    if (code != 0)
                    {
                        liquid = true;
                        break;
                    }
                    // In Code 0 the step doubles every pass, so density grows geometrically until
                    // the target or the ceiling is passed.
                    step = step * 2.0;
                    lowRho = rho;
                    lowP = pressure;
                    rho = step + rho;
                }
            }
            iteration = iteration + 1.0;
        } while (!(iteration > 200.0));
        if (liquid)
        {
            *Code = 1;
            *Rho = lowRho;
            // LiquidFormFlag becomes -1 only when the caller passed it nonzero; a zero flag stays
            // zero.
            if (*LiquidFormFlag != 0)
            {
                *LiquidFormFlag = -1;
            }
            return;
        }
        *Code = 3;
        *Rho = rho;
    }

    /// <summary>
    /// Prepares the current mode's tables for NCC components. CID is read from index 1 to NCC, and
    /// index 0 is not used. Each slot table holds 22 entries per mode, so NCC can be at most 21.
    /// The mode's scalars are reset first, including the temperature cache that ComputeZ compares
    /// against.
    /// </summary>
    internal static unsafe void LoadComponentParameters(eRCM_Kernel.classZMethods* self, int NCC, int* CID)
    {
        byte* p = (byte*)self;
        int mode = *(int*)(p + 19008);
        *(double*)(p + 23384 + mode * 8) = 0.0;
        *(double*)(p + 23440 + mode * 8) = 0.00831451;
        *(double*)(p + 23496 + mode * 8) = 0.0;
        *(double*)(p + 23552 + mode * 8) = 10000.0;
        *(double*)(p + 23608 + mode * 8) = 5e-10;
        *(double*)(p + 23664 + mode * 8) = 275.0;
        *(double*)(p + 23720 + mode * 8) = 12.0;
        *(double*)(p + 23888 + mode * 8) = 0.0;
        // Per-component values are copied from eight property tables, indexed by component id,
        // into this section's slot. Only component 8 gets a nonzero value in the 30440 table,
        // taken from the single double at 2528.
        for (int section = 1; section <= NCC; section++)
        {
            int component = CID[section];
            int offset = (mode * 22 + section) * 8;
            *(double*)(p + offset + 24280) = *(double*)(p + component * 8 + 3168);
            *(double*)(p + offset + 25512) = *(double*)(p + component * 8 + 2640);
            *(double*)(p + offset + 26744) = *(double*)(p + component * 8 + 2816);
            *(double*)(p + offset + 27976) = *(double*)(p + component * 8 + 2992);
            *(double*)(p + offset + 29208) = *(double*)(p + component * 8 + 2288);
            if (component == 8)
            {
                *(double*)(p + offset + 30440) = *(double*)(p + 2528);
            }
            else
            {
                *(double*)(p + offset + 30440) = 0.0;
            }
            *(double*)(p + offset + 31672) = *(double*)(p + component * 8 + 3344);
            *(double*)(p + offset + 32904) = *(double*)(p + component * 8 + 2112);
        }
        // For every ordered pair, the diagonal included, four 22-column tables starting at double
        // rows 20, 42, 64 and 86 of the object are copied into the mode's 22×22 grids.
        for (int row = 1; row <= NCC; row++)
        {
            int rowComponent = CID[row];
            int table64 = (rowComponent + 64) * 22;
            int table42 = (rowComponent + 42) * 22;
            int table86 = (rowComponent + 86) * 22;
            int table20 = (rowComponent + 20) * 22;
            for (int column = 1; column <= NCC; column++)
            {
                int columnComponent = CID[column];
                int offset = ((mode * 22 + row) * 22 + column) * 8;
                *(double*)(p + offset + 34136) = *(double*)(p + (table64 + columnComponent) * 8);
                *(double*)(p + offset + 61240) = *(double*)(p + (table42 + columnComponent) * 8);
                *(double*)(p + offset + 115448) = *(double*)(p + (table86 + columnComponent) * 8);
                *(double*)(p + offset + 88344) = *(double*)(p + (table20 + columnComponent) * 8);
            }
        }
    }

    /// <summary>
    /// Clamps *n into 0..20 and writes the clamped value back to the caller's variable, then calls
    /// bze and returns the double at 3176 + 8·n. For *n = 25 the variable becomes 20 and entry 20
    /// is returned.
    /// </summary>
    internal static unsafe double GetTableValue(eRCM_Kernel.classZMethods* self, int* n)
    {
        int index = *n;
        if (index < 0)
        {
            *n = 0;
        }
        else if (index > 20)
        {
            *n = 20;
        }
        bze(self);
        return *(double*)((byte*)self + 3176 + *n * 8);
    }

    /// <summary>
    /// Stores the main object at offset 0 and the generic functions at offset 4.
    /// </summary>
    internal static unsafe void SetZMethodsReferences(eRCM_Kernel.classZMethods* self, eRCM_Kernel.classMain* TheClassMainObj, eRCM_Kernel.classGenericFunctions* TheClassGenericFunctions)
    {
        *(int*)self = (int)TheClassMainObj;
        *(int*)((byte*)self + 4) = (int)TheClassGenericFunctions;
    }

    internal static unsafe void* @new(uint size, void* _Where, j.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint size, void* _Where, q.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Runs bzj on the caller's storage and returns the same pointer, for use after a placement
    /// new.
    /// </summary>
    internal static unsafe eRCM_Kernel.classZMethods* ConstructZMethods(eRCM_Kernel.classZMethods* self)
    {
        bzj(self);
        return self;
    }

    /// <summary>
    /// ClearNetRodLoads does all the initialization here; the collaborator references are set later
    /// through SetNetRodLoadsReferences.
    /// </summary>
    internal static unsafe eRCM_Kernel.classNetRodLoads* ConstructNetRodLoads(eRCM_Kernel.classNetRodLoads* self)
    {
        ClearNetRodLoads(self);
        return self;
    }

    /// <summary>
    /// bxg overwrites the whole struct with its default value.
    /// </summary>
    internal static unsafe eRCM_Kernel.classMethodologies* ConstructMethodologies(eRCM_Kernel.classMethodologies* self)
    {
        bxg(self);
        return self;
    }

    /// <summary>
    /// Opens a search over a directory. A null or empty name, a zero-length full path and a failed
    /// search all set errno 2 (ENOENT) and return null. The 1140-byte block starts with no search
    /// handle (-1 at 1132) and no cached entry (0 at 1128).
    /// </summary>
    internal static unsafe _WDIR* OpenDirectoryW(char* dirname)
    {
        if (dirname != null && *(ushort*)dirname != 0)
        {
            _WDIR* dir = (_WDIR*)malloc(1140u);
            if (dir != null)
            {
                byte* p = (byte*)dir;
                *(int*)(p + 1132) = -1;
                *(int*)(p + 1128) = 0;
                // The first call only asks for the required size in characters; the buffer gets 16
                // extra bytes for the separator, the '*' and the terminator.
                uint length = GetFullPathNameW(dirname, 0u, null, null);
                void* pattern = malloc(length * 2u + 16u);
                *(int*)(p + 1136) = (int)pattern;
                if (pattern != null)
                {
                    length = GetFullPathNameW(dirname, length, (char*)pattern, null);
                    // The second call returns the length without the terminator, so end lands on
                    // the terminator position.
                    if (length > 0u)
                    {
                        char* end = (char*)pattern + length;
                        if ((char*)pattern < end)
                        {
                            char last = *(end - 1);
                            // A separator is added only when the path does not already end in '/',
                            // ':' or '\': "C:\data" becomes "C:\data\*", while "C:\" becomes
                            // "C:\*".
                            if (last != '/' && last != ':' && last != '\\')
                            {
                                *end = '\\';
                                end++;
                            }
                        }
                        *end = '*';
                        end[1] = '\0';
                        // bzw receives the prepared block; a non-null result hands the block to
                        // the caller, who releases it with CloseDirectoryW.
                        if (bzw(dir) != null)
                        {
                            return dir;
                        }
                        _set_errno(2);
                    }
                    else
                    {
                        _set_errno(2);
                    }
                }
                // On failure after allocation, CloseDirectoryW releases any handle, the pattern
                // and the block.
                CloseDirectoryW(dir);
                dir = null;
            }
            // This is also reached with null when malloc of the block failed; errno is not set on
            // that path.
            return dir;
        }
        _set_errno(2);
        return null;
    }

    /// <summary>
    /// Closes the search handle if one is open, frees the pattern and the block, and returns 0; a
    /// null block sets errno 9 and returns -1.
    /// </summary>
    internal static unsafe int CloseDirectoryW(_WDIR* dirp)
    {
        int result;
        if (dirp != null)
        {
            byte* p = (byte*)dirp;
            uint handle = (uint)(*(int*)(p + 1132));
            if (handle != uint.MaxValue)
            {
                FindClose(handle);
                *(int*)(p + 1132) = -1;
            }
            uint pattern = (uint)(*(int*)(p + 1136));
            if (pattern != 0u)
            {
                free((void*)pattern);
                *(int*)(p + 1136) = 0;
            }
            free(dirp);
            result = 0;
        }
        else
        {
            _set_errno(9);
            result = -1;
        }
        return result;
    }

    /// <summary>
    /// When the flag at 1128 is set, the entry already in the buffer at 536 is returned once and
    /// the flag is cleared. Otherwise FindNextFileW refills that same buffer, so each call
    /// overwrites the previous result, which points into dirp. dirp must be non-null.
    /// </summary>
    internal static unsafe _WIN32_FIND_DATAW* ReadDirectoryW(_WDIR* dirp)
    {
        byte* p = (byte*)dirp;
        _WIN32_FIND_DATAW* result;
        if (*(int*)(p + 1128) != 0)
        {
            result = (_WIN32_FIND_DATAW*)(p + 536);
            *(int*)(p + 1128) = 0;
        }
        else
        {
            uint handle = (uint)(*(int*)(p + 1132));
            if (handle != uint.MaxValue)
            {
                _WIN32_FIND_DATAW* data = (_WIN32_FIND_DATAW*)(p + 536);
                if (FindNextFileW(handle, data) != 0)
                {
                    result = data;
                }
                else
                {
                    // At the end of the listing the handle is closed and marked -1, so later calls
                    // return null without calling Windows again.
                    FindClose((uint)(*(int*)(p + 1132)));
                    *(int*)(p + 1132) = -1;
                    result = null;
                }
            }
            else
            {
                result = null;
            }
        }
        return result;
    }

    /// <summary>
    /// The narrow block keeps its wide search block at 276; that block is closed first and its
    /// result returned, and the slot is cleared before the outer block is freed.
    /// </summary>
    internal static unsafe int CloseDirectory(DIR* dirp)
    {
        int result;
        if (dirp != null)
        {
            byte* p = (byte*)dirp;
            result = CloseDirectoryW((_WDIR*)(*(int*)(p + 276)));
            *(int*)(p + 276) = 0;
            free(dirp);
        }
        else
        {
            _set_errno(9);
            result = -1;
        }
        return result;
    }

    /// <summary>
    /// These forward to the secure CRT conversion functions and return their error codes unchanged.
    /// </summary>
    internal static unsafe int DirentMbstowcs(uint* pReturnValue, char* wcstr, uint sizeInWords, sbyte* mbstr, uint count)
    {
        return mbstowcs_s(pReturnValue, wcstr, sizeInWords, mbstr, count);
    }

    internal static unsafe int DirentWcstombs(uint* pReturnValue, sbyte* mbstr, uint sizeInBytes, char* wcstr, uint count)
    {
        return wcstombs_s(pReturnValue, mbstr, sizeInBytes, wcstr, count);
    }

    internal static void DirentSetErrno(int error)
    {
        _set_errno(error);
    }

    /// <summary>
    /// The stream counts as open when the 4-byte field at 92 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FileBufIsOpen(std.ei* self)
    {
        return *(int*)((byte*)self + 92) != 0;
    }

    /// <summary>
    /// Converts _Str with bam and opens it through cam with the given mode and protection flags.
    /// </summary>
    internal static unsafe void FileBufOpen(std.ei* self, std.du* _Str, int _Mode, int _Prot)
    {
        char* fileName = bam((std.gr*)_Str);
        cam(self, fileName, _Mode, _Prot);
    }

    /// <summary>
    /// Hands the buffer to the caller and clears the holder's field, so the holder no longer refers
    /// to it; GetMarshalBuffer reads the same field without clearing it.
    /// </summary>
    internal static unsafe sbyte* ReleaseMarshalBuffer(msclr.interop.details.qy* self)
    {
        int buffer = *(int*)self;
        *(int*)self = 0;
        return (sbyte*)buffer;
    }

    internal static unsafe sbyte* GetMarshalBuffer(msclr.interop.details.qy* self)
    {
        return (sbyte*)(*(int*)self);
    }
}
