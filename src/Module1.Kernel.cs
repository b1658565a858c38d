using System;
using eRCM_Kernel;

internal partial class Module1
{
    // Fahrenheit to Rankine: temperature + afu is an absolute temperature.
    internal const double afu = 459.67;

    // pi/4: a bore squared times afv is an area.
    internal const double afv = Math.PI / 4.0;

    // 5/9: Rankine to kelvin.
    internal const double afx = 5.0 / 9.0;

    internal static unsafe void ciu(classMain.ProSimDataTable* self, classMain.ProSimDataTable* other)
    {
        *self = *other;
    }

    internal static unsafe void bxg(classMethodologies* self)
    {
        *self = default;
    }

    // Builds the wrapper, the counterpart of DestroyWrapper: a new ProSimLibRef holding
    // a new stream calculator, its address in the wrapper's 4-byte field.
    internal static unsafe ProSimLibWrapper* ConstructWrapper(ProSimLibWrapper* wrapper)
    {
        ProSimLibRef* reference = ConstructProSimLibRef((ProSimLibRef*)@new(4u));
        AutoRootAssign((msclr.ss*)reference, new SFAStreamCalculator.SFAStreamCalculator());
        *(int*)wrapper = (int)reference;
        return wrapper;
    }
}
