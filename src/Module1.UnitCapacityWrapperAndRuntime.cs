/*
 * Derives per-cylinder unit figures, bridges kernel code to a managed stream calculator, and
 * supplies native runtime support for the mixed-mode module. The MMSUnit routines loop over the
 * cylinder count at offset 68, reading and writing float arrays at fixed offsets with a 4-byte
 * stride per cylinder. Wrapper functions reach the SFAStreamCalculator in two hops: the wrapper's
 * first 4 bytes hold a ProSimLibRef address, and that ref's first 4 bytes hold a GCHandle.
 * Conversions run between psi gauge and atmospheres, Fahrenheit and kelvin, and two flowrate
 * bases. The rest keeps a facet cleanup list, resizes a double vector, converts GUIDs, and tracks
 * per-domain startup and shutdown flags.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using eRCM_Kernel;
using h;
using msclr;
using p;
using SFAStreamCalculator;
using std;

internal partial class Module1
{
    /// <summary>
    /// For each cylinder, two passes find crossing angles on a 360-entry float curve and turn a
    /// third curve, at 105128, into fractions floored at 0.001. Curves advance 1440 bytes (360
    /// floats) per cylinder, and outputs advance 4 bytes.
    /// </summary>
    internal static unsafe void ComputeCrossingFractions(MMSUnit* unit)
    {
        byte* data = (byte*)unit;
        int index = 0;
        // First pass, with P the curve at 58988 + 1440·cylinder: trace sits on P[180], and the
        // comparisons read P[2] and P[0].
        if (0 < *(int*)(data + 68))
        {
            int offset = 0;
            byte* output = data + 58268;
            byte* trace = data + 59708;
            byte* traceEnd = data + 59724;
            do
            {
                // If P[2] is above P[180], the scan moves up from angle 3 to the first angle whose
                // P is not above P[180], stopping at 360 at the latest; otherwise the angle stays
                // 2. For example, P[2] = 50, P[180] = 40 and P first falling to 39 at angle 20
                // gives angle 20.
                int firstAngle = 2;
                float firstLevel = *(float*)trace;
                if (*(float*)(traceEnd - 728) > firstLevel)
                {
                    byte* scan = trace - 712;
                    while (firstAngle < 360)
                    {
                        firstAngle++;
                        scan += 4;
                        if (!(*(float*)scan > firstLevel))
                        {
                            break;
                        }
                    }
                }
                // upper is the 105128 curve at the found angle, middle is its average with the
                // angle before, and pressure averages P at those two angles. If that average is at
                // or below the level the midpoint is used, otherwise the sample itself. This pass
                // stores one minus the chosen value at output + 80.
                float upper = *(float*)(data + (firstAngle + offset) * 4 + 105128);
                float middle = (*(float*)(data + (firstAngle + offset) * 4 + 105124) + upper) * 0.5f;
                float pressure = (*(float*)(data + (firstAngle + offset) * 4 + 58988) + *(float*)(data + (firstAngle + offset) * 4 + 58984)) * 0.5f;
                float firstValue;
                if (pressure <= firstLevel)
                {
                    firstValue = 1f - middle;
                }
                else
                {
                    firstValue = 1f - upper;
                }
                *(float*)(output + 80) = firstValue;
                // Second crossing: if P[184] is below P[0], the scan moves up from 185 to the
                // first angle whose P is not below P[0], stopping at 360. An average at or above
                // the level takes the midpoint, and the value is stored as it is, not subtracted
                // from one.
                int secondAngle = 184;
                float secondLevel = *(float*)(trace - 720);
                if (*(float*)traceEnd < secondLevel)
                {
                    byte* scan = trace + 16;
                    while (secondAngle < 360)
                    {
                        secondAngle++;
                        scan += 4;
                        if (!(*(float*)scan < secondLevel))
                        {
                            break;
                        }
                    }
                }
                upper = *(float*)(data + (secondAngle + offset) * 4 + 105128);
                middle = (*(float*)(data + (secondAngle + offset) * 4 + 105124) + upper) * 0.5f;
                pressure = (*(float*)(data + (secondAngle + offset) * 4 + 58988) + *(float*)(data + (secondAngle + offset) * 4 + 58984)) * 0.5f;
                float secondValue;
                if (pressure >= secondLevel)
                {
                    secondValue = middle;
                }
                else
                {
                    secondValue = upper;
                }
                *(float*)output = secondValue;
                // Both values are floored at 0.001, replacing the unclamped values just stored, so
                // a zero or negative fraction becomes 0.001.
                double firstClamped = firstValue;
                *(float*)(output + 80) = (float)(0.001 > firstClamped ? 0.001 : firstClamped);
                double secondClamped = secondValue;
                *(float*)output = (float)(0.001 > secondClamped ? 0.001 : secondClamped);
                index++;
                output += 4;
                offset += 360;
                traceEnd += 1440;
                trace += 1440;
            } while (index < *(int*)(data + 68));
        }
        // The second pass mirrors the first on Q, the curve at 73388 + 1440·cylinder. It searches
        // for the crossing of Q[0] from angle 182 (when Q[181] is above it) and of Q[180] from
        // angle 3 (when Q[2] is below it). Outputs go to 58308 and 58388, and here the one-minus
        // form applies to the value stored at output.
        int secondIndex = 0;
        if (0 < *(int*)(data + 68))
        {
            int offset = 0;
            byte* output = data + 58308;
            byte* trace = data + 73388;
            byte* traceEnd = data + 73396;
            do
            {
                int firstAngle = 181;
                float firstLevel = *(float*)trace;
                if (*(float*)(traceEnd + 716) > firstLevel)
                {
                    byte* scan = trace + 724;
                    do
                    {
                        firstAngle++;
                        scan += 4;
                    } while (firstAngle < 360 && *(float*)scan > firstLevel);
                }
                float upper = *(float*)(data + (firstAngle + offset) * 4 + 105128);
                float middle = (*(float*)(data + (firstAngle + offset) * 4 + 105124) + upper) * 0.5f;
                float pressure = (*(float*)(data + (firstAngle + offset) * 4 + 73388) + *(float*)(data + (firstAngle + offset) * 4 + 73384)) * 0.5f;
                float firstValue;
                if (pressure <= firstLevel)
                {
                    firstValue = middle;
                }
                else
                {
                    firstValue = upper;
                }
                *(float*)(output + 80) = firstValue;
                int secondAngle = 2;
                float secondLevel = *(float*)(trace + 720);
                if (*(float*)traceEnd < secondLevel)
                {
                    byte* scan = trace + 8;
                    do
                    {
                        secondAngle++;
                        scan += 4;
                    } while (*(float*)scan < secondLevel);
                }
                upper = *(float*)(data + (secondAngle + offset) * 4 + 105128);
                middle = (*(float*)(data + (secondAngle + offset) * 4 + 105124) + upper) * 0.5f;
                pressure = (*(float*)(data + (secondAngle + offset) * 4 + 73388) + *(float*)(data + (secondAngle + offset) * 4 + 73384)) * 0.5f;
                float secondValue;
                if (pressure >= secondLevel)
                {
                    secondValue = 1f - middle;
                }
                else
                {
                    secondValue = 1f - upper;
                }
                *(float*)output = secondValue;
                double firstClamped = firstValue;
                *(float*)(output + 80) = (float)(0.001 > firstClamped ? 0.001 : firstClamped);
                double secondClamped = secondValue;
                *(float*)output = (float)(0.001 > secondClamped ? 0.001 : secondClamped);
                secondIndex++;
                output += 4;
                offset += 360;
                traceEnd += 1440;
                trace += 1440;
            } while (secondIndex < *(int*)(data + 68));
        }
    }

    /// <summary>
    /// For each cylinder, takes a ratio r at 87788 and an exponent n at ptr − 28840 and derives two
    /// estimates: (1 − A)/(r^(1/n) − 1) and ((1/r)^(1/n) − B)/(1 − (1/r)^(1/n)). It stores both and
    /// their mean, then repeats this for the second ratio 40 bytes on with the same n. A ratio of
    /// exactly 1 makes both denominators zero.
    /// </summary>
    internal static unsafe void ComputeClearances(MMSUnit* unit)
    {
        int cylinder = 0;
        if (0 < *(int*)((byte*)unit + 68))
        {
            byte* ptr = (byte*)unit + 87788;
            do
            {
                float exponent = *(float*)(ptr - 28840);
                float ratio = *(float*)ptr;
                float inverseExponent = 1f / exponent;
                // Example: n = 1.25, r = 2 and A = 0.9 give 2^0.8 ≈ 1.741, so (1 − 0.9)/0.741 ≈
                // 0.135.
                float clearanceFromRatio = (1f - *(float*)(ptr - 29440)) / ((float)Math.Pow(ratio, inverseExponent) - 1f);
                *(float*)(ptr - 29040) = clearanceFromRatio;
                float inverseRatio = 1f / ratio;
                float clearanceFromInverse = ((float)Math.Pow(inverseRatio, inverseExponent) - *(float*)(ptr - 29520)) / (1f - (float)Math.Pow(inverseRatio, inverseExponent));
                *(float*)(ptr - 28960) = clearanceFromInverse;
                float otherRatio = *(float*)(ptr + 40);
                float otherClearanceFromRatio = (1f - *(float*)(ptr - 29400)) / ((float)Math.Pow(otherRatio, inverseExponent) - 1f);
                *(float*)(ptr - 29000) = otherClearanceFromRatio;
                float otherInverseRatio = 1f / otherRatio;
                float otherClearanceFromInverse = ((float)Math.Pow(otherInverseRatio, inverseExponent) - *(float*)(ptr - 29480)) / (1f - (float)Math.Pow(otherInverseRatio, inverseExponent));
                *(float*)(ptr - 28920) = otherClearanceFromInverse;
                *(float*)(ptr - 29120) = (clearanceFromInverse + clearanceFromRatio) * 0.5f;
                *(float*)(ptr - 29080) = (otherClearanceFromInverse + otherClearanceFromRatio) * 0.5f;
                cylinder++;
                ptr += 4;
            } while (cylinder < *(int*)((byte*)unit + 68));
        }
    }

    /// <summary>
    /// For each cylinder and each of two sides, computes two capacity figures and stores their
    /// ratio and the smaller one. Both sides share the bore at ptr − 80 and the temperature floor
    /// at ptr − 120. The first side uses the rod at ptr; the second uses the rod at ptr − 40 and
    /// inputs 40 bytes further on.
    /// </summary>
    internal static unsafe void ComputeCapacities(MMSUnit* unit)
    {
        byte* data = (byte*)unit;
        int cylinder = 0;
        if (0 < *(int*)(data + 68))
        {
            byte* ptr = data + 264;
            do
            {
                float bore = *(float*)(ptr - 80);
                float boreSquared = bore * bore;
                float rod = *(float*)ptr;
                float rodSquared = rod * rod;
                float temperature = *(float*)(ptr + 58164);
                float minimumTemperature = *(float*)(ptr - 120);
                // The temperature is floored, so 80 with a minimum of 100 uses 100. The floor
                // affects only the second figure; the first always uses the temperature at ptr −
                // 160.
                float effectiveTemperature;
                if (temperature > minimumTemperature)
                {
                    effectiveTemperature = temperature;
                }
                else
                {
                    effectiveTemperature = minimumTemperature;
                }
                // The swept area (bore² − rod²)·afv is multiplied by the value at offset 84 and by
                // 0.0005787…; with bore 10 and rod 2 the area is 96 × 0.7854 ≈ 75.40.
                double displacement = (boreSquared - rodSquared) * afv * *(float*)(data + 84) * 0.0005787037037037037;
                double speed = *(int*)(data + 76);
                float pressureOffset = *(float*)(data + 92);
                float inverseBasePressure = 1f / *(float*)(data + 96);
                double baseTemperature = *(float*)(data + 100) + afu;
                float inletTemperature = *(float*)(ptr - 160);
                float scale = *(float*)(data + 88028);
                // Each figure multiplies the displacement by the integer speed at 76, by 0.00144,
                // by the pressure factor (value + offset at 92)/base at 96, by (base at 100 +
                // afu)/(temperature + afu) and by the scale at 88028, then divides by a
                // per-cylinder value.
                float first = (float)(*(float*)(ptr + 58084) * displacement * speed * 0.00144 * ((*(float*)(ptr + 57924) + pressureOffset) * inverseBasePressure) * (baseTemperature / (inletTemperature + afu) * scale) / *(float*)(ptr + 87604));
                float second = (float)(*(float*)(ptr + 58004) * displacement * speed * 0.00144 * ((*(float*)(ptr + 57844) + pressureOffset) * inverseBasePressure) * (baseTemperature / (effectiveTemperature + afu) * scale) / *(float*)(ptr + 87684));
                *(float*)(ptr + 58244) = first / second;
                // The smaller figure is kept; a second figure of zero makes the stored ratio
                // infinite or NaN.
                if (first < second)
                {
                    *(float*)(ptr + 58324) = first;
                }
                else
                {
                    *(float*)(ptr + 58324) = second;
                }
                float otherRod = *(float*)(ptr - 40);
                rodSquared = otherRod * otherRod;
                float otherTemperature = *(float*)(ptr + 58204);
                float otherEffectiveTemperature;
                if (otherTemperature > minimumTemperature)
                {
                    otherEffectiveTemperature = otherTemperature;
                }
                else
                {
                    otherEffectiveTemperature = minimumTemperature;
                }
                displacement = (boreSquared - rodSquared) * afv * *(float*)(data + 84) * 0.0005787037037037037;
                speed = *(int*)(data + 76);
                pressureOffset = *(float*)(data + 92);
                inverseBasePressure = 1f / *(float*)(data + 96);
                baseTemperature = *(float*)(data + 100) + afu;
                scale = *(float*)(data + 88028);
                first = (float)(*(float*)(ptr + 58124) * displacement * speed * 0.00144 * ((*(float*)(ptr + 57964) + pressureOffset) * inverseBasePressure) * (baseTemperature / (inletTemperature + afu) * scale) / *(float*)(ptr + 87644));
                second = (float)(*(float*)(ptr + 58044) * displacement * speed * 0.00144 * ((*(float*)(ptr + 57884) + pressureOffset) * inverseBasePressure) * (baseTemperature / (otherEffectiveTemperature + afu) * scale) / *(float*)(ptr + 87724));
                *(float*)(ptr + 58284) = first / second;
                if (first < second)
                {
                    *(float*)(ptr + 58364) = first;
                }
                else
                {
                    *(float*)(ptr + 58364) = second;
                }
                cylinder++;
                ptr += 4;
            } while (cylinder < *(int*)(data + 68));
        }
    }

    /// <summary>
    /// Widens the float base and the int exponent to double before calling Math.Pow.
    /// </summary>
    internal static double Power(float _Left, int _Right)
    {
        return Math.Pow(_Left, _Right);
    }

    /// <summary>
    /// Placement form of new: returns _Where without allocating.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, __clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// The wrapper's first int is the ProSimLibRef address; passed as the root, it makes GcRootGet
    /// read the GCHandle from the ref's first field.
    /// </summary>
    internal static unsafe void SetFlashIsLLV(ProSimLibWrapper* wrapper, [MarshalAs(UnmanagedType.U1)] bool Value)
    {
        GcRootGet((st*)(*(int*)wrapper)).FlashIsLLV = Value;
    }

    /// <summary>
    /// Only a non-null reference is released: cod runs on it, then its 4 bytes are freed. The
    /// wrapper's field keeps the old address, so the wrapper must not be used afterwards.
    /// </summary>
    internal static unsafe void DestroyWrapper(ProSimLibWrapper* wrapper)
    {
        ProSimLibRef* reference = (ProSimLibRef*)(*(int*)wrapper);
        if (reference != null)
        {
            cod((ss*)reference);
            delete(reference, 4U);
        }
    }

    /// <summary>
    /// Converts Fahrenheit to kelvin using a 0.5555 factor, so 32 °F is stored as 273.15.
    /// </summary>
    internal static unsafe void SetCalculationTemperature(ProSimLibWrapper* wrapper, double Temp_F)
    {
        GcRootGet((st*)(*(int*)wrapper)).CalculationTemperature = (Temp_F - 32.0) * 0.5555 + 273.15;
    }

    internal static unsafe double GetCalculationTemperature(ProSimLibWrapper* wrapper)
    {
        // Converts kelvin back to Fahrenheit with the factor 1.8.
        return (GcRootGet((st*)(*(int*)wrapper)).CalculationTemperature - 273.15) * 1.8 + 32.0;
    }

    /// <summary>
    /// Gauge psi plus atmospheric psi, times 0.0068947… to MPa, times 9.869… to atmospheres; 0 psig
    /// with 14.696 psia gives about 1.0.
    /// </summary>
    internal static unsafe void SetCalculationPressure(ProSimLibWrapper* wrapper, double Press_psiG, double ATMPress_psiA)
    {
        GcRootGet((st*)(*(int*)wrapper)).CalculationPressure = (Press_psiG * 0.0068947572931683625 + ATMPress_psiA * 0.0068947572931683625) * 9.869232667160128;
    }

    internal static unsafe double GetCalculationPressure(ProSimLibWrapper* wrapper, double ATMPress_psiA)
    {
        // Converts atmospheres to MPa through 0.101325, subtracts atmospheric pressure in MPa,
        // then multiplies by 145.0377 to return gauge psi.
        return (GcRootGet((st*)(*(int*)wrapper)).CalculationPressure * 0.101325 - ATMPress_psiA * 0.0068947572931683625) * 145.0377377302092;
    }

    /// <summary>
    /// Converts the flow through ConvertFlowrate from basis 0 to basis 1 before storing it.
    /// </summary>
    internal static unsafe void SetCalculationFlowrate(ProSimLibWrapper* wrapper, double Flow_MMscfd, double MW, double BasePressPSIA, double BaseTempR)
    {
        GcRootGet((st*)(*(int*)wrapper)).CalculationFlowrate = ConvertFlowrate(wrapper, 0, 1, MW, BasePressPSIA, BaseTempR, Flow_MMscfd);
    }

    internal static unsafe double GetCalculationFlowrate(ProSimLibWrapper* wrapper, double MW, double BasePressPSIA, double BaseTempR)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)(*(int*)wrapper));
        // Reads the stored flow and converts it back from basis 1 to basis 0.
        return ConvertFlowrate(wrapper, 1, 0, MW, BasePressPSIA, BaseTempR, streamCalculator.CalculationFlowrate);
    }

    internal static unsafe double GetGlobalMolecularWeight(ProSimLibWrapper* wrapper)
    {
        return GcRootGet((st*)(*(int*)wrapper)).GlobalMolecularWeight();
    }

    /// <summary>
    /// Only FromUnit is tested: 0 converts psi gauge to atmospheres, and any other value converts
    /// atmospheres back to psi gauge. ToUnit and wrapper are ignored, and the formulas match
    /// Set/GetCalculationPressure.
    /// </summary>
    internal static unsafe double ConvertPressure(ProSimLibWrapper* wrapper, int FromUnit, int ToUnit, double ATMPress_psiA, double Value)
    {
        double atmosphericMPa = ATMPress_psiA * 0.0068947572931683625;
        double result;
        if (FromUnit == 0)
        {
            result = (Value * 0.0068947572931683625 + atmosphericMPa) * 9.869232667160128;
        }
        else
        {
            result = (Value * 0.101325 - atmosphericMPa) * 145.0377377302092;
        }
        return result;
    }

    /// <summary>
    /// Same scheme as ConvertPressure: 0 converts Fahrenheit to kelvin, anything else converts
    /// kelvin to Fahrenheit.
    /// </summary>
    internal static unsafe double ConvertTemperature(ProSimLibWrapper* wrapper, int FromUnit, int ToUnit, double Value)
    {
        double result;
        if (FromUnit == 0)
        {
            result = (Value - 32.0) * 0.5555 + 273.15;
        }
        else
        {
            result = (Value - 273.15) * 1.8 + 32.0;
        }
        return result;
    }

    /// <summary>
    /// FromUnit 0 multiplies the flow by 1e6/24, since the 0.02831685 and 35.3147 factors cancel,
    /// as do 60 and 1/60. It then multiplies by MW·Pb/(Tb·10.7316), divides by MW and scales by
    /// 0.45359…, so MW cancels unless it is zero. Example: 1 with Pb = 14.696 and Tb = 519.67 gives
    /// about 49.8.
    /// </summary>
    internal static unsafe double ConvertFlowrate(ProSimLibWrapper* wrapper, int FromUnit, int ToUnit, double MW, double BasePressPSIA, double BaseTempR, double Value)
    {
        double result;
        if (FromUnit == 0)
        {
            result = MW * BasePressPSIA / (BaseTempR * 10.7316) * (Value * 0.02831685 * 0.041666666666666664 * 1000000.0 * 60.0 * 35.31466247128476 * 0.016666666666666666) / MW * 0.45359290943563974;
        }
        else
        {
            // The reverse multiplies by 2.20462, divides by the same MW·Pb/(Tb·10.7316) term with
            // MW cancelling again, and scales by 24e-6, so 49.8 comes back to about 1.
            result = MW * Value * 2.20462 * 0.016666666666666666 * 60.0 / (MW * BasePressPSIA / (BaseTempR * 10.7316)) * 0.02831685 * 35.31466247128476 * 24.0 * 1E-06;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasWater(ProSimLibWrapper* wrapper)
    {
        return GcRootGet((st*)(*(int*)wrapper)).HasWater();
    }

    internal static unsafe void SetConvergenceCriterion(ProSimLibWrapper* wrapper, double NewCriterion)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)(*(int*)wrapper));
        // The three criteria setters and getters pass values straight to and from the calculator's
        // NumericalParameters without checks.
        streamCalculator.NumericalParameters.ConvergenceCriterion = NewCriterion;
    }

    internal static unsafe double GetConvergenceCriterion(ProSimLibWrapper* wrapper)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)(*(int*)wrapper));
        return streamCalculator.NumericalParameters.ConvergenceCriterion;
    }

    internal static unsafe void SetNonEvolutionCriterion(ProSimLibWrapper* wrapper, double NewCriterion)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)(*(int*)wrapper));
        streamCalculator.NumericalParameters.NonEvolutionCriterion = NewCriterion;
    }

    internal static unsafe double GetNonEvolutionCriterion(ProSimLibWrapper* wrapper)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)(*(int*)wrapper));
        return streamCalculator.NumericalParameters.NonEvolutionCriterion;
    }

    internal static unsafe void SetBranchingCriterion(ProSimLibWrapper* wrapper, double NewCriterion)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)(*(int*)wrapper));
        streamCalculator.NumericalParameters.BranchingCriterion = NewCriterion;
    }

    internal static unsafe double GetBranchingCriterion(ProSimLibWrapper* wrapper)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)(*(int*)wrapper));
        return streamCalculator.NumericalParameters.BranchingCriterion;
    }

    internal static unsafe double GetGasMassEntropy(ProSimLibWrapper* wrapper)
    {
        return GcRootGet((st*)(*(int*)wrapper)).GasMassEntropy();
    }

    internal static unsafe double GetGasMassEnthalpy(ProSimLibWrapper* wrapper)
    {
        return GcRootGet((st*)(*(int*)wrapper)).GasMassEnthalpy();
    }

    internal static unsafe double GetGasDensity(ProSimLibWrapper* wrapper)
    {
        return GcRootGet((st*)(*(int*)wrapper)).GasDensity();
    }

    internal static unsafe double GetGasDynamicViscosity(ProSimLibWrapper* wrapper)
    {
        return GcRootGet((st*)(*(int*)wrapper)).GasDynamicViscosity();
    }

    internal static unsafe double GetGasThermalConductivity(ProSimLibWrapper* wrapper)
    {
        return GcRootGet((st*)(*(int*)wrapper)).GasThermalConductivity();
    }

    /// <summary>
    /// Returns 0 below 32 °F. Otherwise it converts to kelvin through afu and afx and builds a
    /// base-10 exponent from the ratio 373.16/T, where 0.4342944819 is log10 e and turns natural
    /// logs into base-10. It then scales ten to that power by 0.0145037…. At 212 °F the ratio is
    /// about 1, the exponent reduces to log10(1013.246), and the result is about 14.7.
    /// </summary>
    internal static unsafe double GetWaterVaporPressure(ProSimLibWrapper* wrapper, double TempF)
    {
        double result;
        if (TempF < 32.0)
        {
            result = 0.0;
        }
        else
        {
            double temperatureK = (afu + TempF) * afx;
            double ratio = 373.16 / temperatureK;
            double ratioMinusOne = ratio - 1.0;
            double exponent = Math.Log(ratio) * 5.02808 * 0.43429448190325176 - ratioMinusOne * 7.90298 - (Math.Pow(10.0, (1.0 - temperatureK * 0.0026798156286847465) * 11.344) - 1.0) * 1.3816E-07 + (Math.Pow(10.0, ratioMinusOne * -3.49149) - 1.0) * 0.0081328 + Math.Log(1013.246) * 0.43429448190325176;
            result = Math.Pow(10.0, exponent) * 0.014503774389728311;
        }
        return result;
    }

    /// <summary>
    /// Allocates a GCHandle with no target and stores it in the ref's first 4 bytes;
    /// ConstructWrapper sets the target afterwards through AutoRootAssign.
    /// </summary>
    internal static unsafe ProSimLibRef* ConstructProSimLibRef(ProSimLibRef* reference)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)reference = (int)handle.ToPointer();
        return reference;
    }

    /// <summary>
    /// cod always runs; the storage is freed only when bit 1 of flags is set, and the pointer is
    /// returned either way.
    /// </summary>
    internal static unsafe void* DeleteProSimLibRef(ProSimLibRef* reference, uint flags)
    {
        cod((ss*)reference);
        if ((flags & 1U) != 0U)
        {
            delete(reference, 4U);
        }
        return reference;
    }

    internal static unsafe void DestructProSimLibRef(ProSimLibRef* reference)
    {
        cod((ss*)reference);
    }

    internal static unsafe void VectorResize(mx* vector, uint _Newsize, double* _Val)
    {
        VectorResizeCore(vector, _Newsize, _Val);
    }

    internal static unsafe SFAStreamCalculator.SFAStreamCalculator AutoRootArrow(ss* root)
    {
        return GcRootGet((st*)root);
    }

    internal static unsafe SFAStreamCalculator.SFAStreamCalculator AutoRootGet(ss* root)
    {
        return GcRootGet((st*)root);
    }

    /// <summary>
    /// Assignment goes through AutoRootReset, which disposes the object being replaced.
    /// </summary>
    internal static unsafe ss* AutoRootAssign(ss* root, SFAStreamCalculator.SFAStreamCalculator _right)
    {
        AutoRootReset(root, _right);
        return root;
    }

    /// <summary>
    /// Allocates a fresh handle targeting _ptr, overwriting the field without freeing any handle
    /// already stored there.
    /// </summary>
    internal static unsafe ss* AutoRootConstruct(ss* root, SFAStreamCalculator.SFAStreamCalculator _ptr)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(_ptr);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    [SecuritySafeCritical]
    internal static unsafe SFAStreamCalculator.SFAStreamCalculator GcRootGet(st* root)
    {
        // The stored int is turned back into a GCHandle, so the field must hold a live handle.
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)root);
        return (SFAStreamCalculator.SFAStreamCalculator)gchandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void GcRootFree(st* root)
    {
        // Frees the handle and zeroes the field.
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)root);
        gchandle.Free();
        *(int*)root = 0;
    }

    internal static unsafe st* GcRootConstruct(st* root, SFAStreamCalculator.SFAStreamCalculator t)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(t);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    /// <summary>
    /// True when the handle's target is non-null; the handle itself must still be allocated.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AutoRootIsValid(ss* root)
    {
        return GcRootGet((st*)root) != null;
    }

    internal static unsafe ss* AutoRootAssignValue(ss* root, SFAStreamCalculator.SFAStreamCalculator _right)
    {
        AutoRootReset(root, _right);
        return root;
    }

    /// <summary>
    /// Assigning the object already held does nothing. Otherwise the current target is disposed if
    /// it implements IDisposable, then the same handle is retargeted; passing null disposes the old
    /// object and leaves the handle empty.
    /// </summary>
    internal static unsafe void AutoRootReset(ss* root, SFAStreamCalculator.SFAStreamCalculator _new_ptr)
    {
        SFAStreamCalculator.SFAStreamCalculator streamCalculator = GcRootGet((st*)root);
        if (streamCalculator != _new_ptr)
        {
            if (GcRootGet((st*)root) != null)
            {
                IDisposable disposable = GcRootGet((st*)root) as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            GcRootAssign((st*)root, _new_ptr);
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe st* GcRootAssign(st* root, SFAStreamCalculator.SFAStreamCalculator t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)root);
        gchandle.Target = t;
        return root;
    }

    /// <summary>
    /// The vector keeps first, last and end addresses at offsets 0, 4 and 8, and size and capacity
    /// are byte differences divided by 8. Shrinking only moves last, so going from 5 elements to 3
    /// sets last to first + 24. Growing within capacity fills the new slots through cor, and
    /// growing past capacity goes to coq.
    /// </summary>
    internal static unsafe void VectorResizeCore(mx* vector, uint _Newsize, double* _Val)
    {
        int last = *(int*)((byte*)vector + 4);
        int first = *(int*)vector;
        uint size = (uint)(last - first >> 3);
        if (_Newsize < size)
        {
            *(int*)((byte*)vector + 4) = (int)_Newsize * 8 + first;
        }
        else if (_Newsize > size)
        {
            if (_Newsize > (uint)(*(int*)((byte*)vector + 8) - first >> 3))
            {
                coq(vector, _Newsize, _Val);
            }
            else
            {
                *(int*)((byte*)vector + 4) = (int)cor((double*)last, _Newsize - size, _Val, (ne*)vector);
            }
        }
    }

    internal static unsafe double* Unfancy(double* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructElement(ne* allocator, double* _Ptr, double* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe _Fac_node* ConstructFacNode(_Fac_node* node, _Fac_node* _Nextarg, _Facet_base* _Facptrarg)
    {
        *(int*)node = (int)_Nextarg;
        *(int*)((byte*)node + 4) = (int)_Facptrarg;
        return node;
    }

    /// <summary>
    /// A zero request becomes 1 byte so malloc always gets a positive size; a null result goes to
    /// cvb.
    /// </summary>
    internal static unsafe void* Allocate(uint _Size)
    {
        int bytes;
        if (_Size <= 0U)
        {
            bytes = 1;
        }
        else
        {
            bytes = (int)_Size;
        }
        void* block = malloc((uint)bytes);
        if (block == null)
        {
            cvb();
        }
        return block;
    }

    internal static unsafe void Deallocate(void* _Ptr)
    {
        free(_Ptr);
    }

    /// <summary>
    /// Pops each node off the list headed by apy, runs coz on it and frees it, leaving apy null;
    /// registry is not read.
    /// </summary>
    internal static unsafe void TidyFacets(_Fac_tidy_reg_t* registry)
    {
        if (apy != null)
        {
            do
            {
                _Fac_node* node = apy;
                apy = (_Fac_node*)(*(int*)apy);
                coz(node);
                free(node);
            }
            while (apy != null);
        }
    }

    /// <summary>
    /// Bit 1 of flags frees the node after coz; bit 4 then chooses delete with size 8 instead of
    /// free.
    /// </summary>
    internal static unsafe void* DeleteFacNode(_Fac_node* node, uint flags)
    {
        coz(node);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) == 0U)
            {
                free(node);
            }
            else
            {
                delete(node, 8U);
            }
        }
        return node;
    }

    /// <summary>
    /// Registers cpf to run through _atexit_m.
    /// </summary>
    internal static unsafe void RegisterFacetCleanup()
    {
        _atexit_m(&cpf);
    }

    /// <summary>
    /// Pushes a node for _This onto the front of the apy list. If filling the node is interrupted,
    /// the finally block frees it through Deallocate, and apy changes only once the node is
    /// complete.
    /// </summary>
    internal static unsafe void RegisterFacet(_Facet_base* _This)
    {
        _Fac_node* node = (_Fac_node*)malloc(8U);
        if (node == null)
        {
            cvb();
        }
        bool constructed = false;
        try
        {
            *(int*)node = (int)apy;
            *(int*)((byte*)node + 4) = (int)_This;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&Deallocate, node);
            }
        }
        apy = node;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_ctor(void* ptr, uint size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        // Forwards to the overload taking an unsigned count, reinterpreting count as uint.
        Module1.__ehvec_ctor(ptr, size, (uint)count, constructor, destructor);
    }

    /// <summary>
    /// Exception filter: a record whose code differs from the one compared here gets 0, so the
    /// search goes on. A matching record is saved as the current exception, with its context,
    /// before terminate is called.
    /// </summary>
    [SecurityCritical]
    [SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe int TerminateOnNativeException(_EXCEPTION_POINTERS* pExPtrs)
    {
        EHExceptionRecord* record = (EHExceptionRecord*)(*(int*)pExPtrs);
        if (*(int*)record != -529697949)
        {
            return 0;
        }
        *(int*)__current_exception() = (int)record;
        *(int*)__current_exception_context() = *(int*)((byte*)pExPtrs + 4);
        terminate();
        return 0;
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
    {
        Module1.__ehvec_dtor(ptr, size, (uint)count, destructor);
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void AddUnloadHandler(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [SecuritySafeCritical]
    internal static unsafe Guid ToGuid(_GUID* guid)
    {
        // Reads the native GUID field by field: one 4-byte value, two 2-byte values, then eight
        // single bytes.
        return new Guid(*(uint*)guid, *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), ((byte*)guid)[8], ((byte*)guid)[9], ((byte*)guid)[10], ((byte*)guid)[11], ((byte*)guid)[12], ((byte*)guid)[13], ((byte*)guid)[14], ((byte*)guid)[15]);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // Reasons 0 and 1 are process detach and attach in DllMain terms; managed code is reported
        // unsafe while either is in progress.
        switch (__scrt_native_dllmain_reason)
        {
        case 0U:
        case 1U:
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns 0; cookie is not read.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsNativeInitialization()
    {
        // Native initialization is needed when cpp() holds and aqf is clear, or when cpq() holds,
        // aqm is clear and the native startup state is still uninitialized.
        return (cpp() && !aqf) || (cpq() && !aqm && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsModuleInitialized()
    {
        return aqd;
    }

    /// <summary>
    /// Clearing aqh makes DomainUnload skip its shutdown work.
    /// </summary>
    internal static void ResetInitialized()
    {
        aqh = 0;
    }

    /// <summary>
    /// Clearing aqb lets a later DomainUnload pass its Interlocked.Exchange check again.
    /// </summary>
    internal static void ResetUninitialized()
    {
        aqb = 0;
    }

    internal static void ResetDefaultDomainFlag()
    {
        aqk = false;
    }

    internal static void ResetVtablesProgress()
    {
        aql = Progress.NotStarted;
    }

    internal static void ResetNativeProgress()
    {
        aqi = Progress.NotStarted;
    }

    internal static void ResetPerProcessProgress()
    {
        apz = Progress.NotStarted;
    }

    internal static void ResetPerAppDomainProgress()
    {
        aqc = Progress.NotStarted;
    }

    /// <summary>
    /// cqr is given the message to report if this step fails, then cpt runs.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* languageSupport)
    {
        cqr((tf*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cpt();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void InitializeUninitializer(LanguageSupport* languageSupport)
    {
        // After cqr takes the failure message, DomainUnload is registered to run on unload.
        cqr((tf*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        AddUnloadHandler(new EventHandler(DomainUnload));
    }

    [SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Order matters here. _exit_callback runs first and aqf is cleared. When aqj is set, the CRT
    /// is shut down with _cexit and the native state returned to uninitialized before aqj is
    /// cleared. aqm is cleared last, and 0 is returned.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        aqf = false;
        if (aqj)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            aqj = false;
        }
        aqm = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [PrePrepareMethod]
    internal static void DomainUnload(object sender, EventArgs e)
    {
        // Runs at most once per initialization: aqh must be set and the exchange on aqb must find
        // 0. aqg is decremented atomically, and only the domain that brings it to 0 also runs cqk,
        // after its own app-domain exit callback.
        if (aqh != 0 && Interlocked.Exchange(ref aqb, 1) == 0)
        {
            bool lastDomain = Interlocked.Decrement(ref aqg) == 0;
            UninitializeAppDomain();
            if (lastDomain)
            {
                cqk();
            }
        }
    }
}
