using System;
using eRCM_Kernel;

// Does what a caller of the kernel does: constructs the kernel objects, wires their references,
// and prints, for a natural gas at one pressure and temperature, its heat-capacity ratio, its
// pressure in both units, and its compressibility and density by the detail method.
internal static unsafe class Program
{
    private static void Main()
    {
        var main = (classMain*)Module1.malloc((uint)sizeof(classMain));
        var generic = (classGenericFunctions*)Module1.malloc((uint)sizeof(classGenericFunctions));
        var kernel = (classKernel*)Module1.malloc((uint)sizeof(classKernel));
        var rodLoads = Module1.ConstructNetRodLoads((classNetRodLoads*)Module1.malloc((uint)sizeof(classNetRodLoads)));
        Module1.SetNetRodLoadsReferences(rodLoads, main, generic, kernel);
        var oem = (classOEMSpecific*)Module1.malloc((uint)sizeof(classOEMSpecific));
        Module1.SetOEMSpecificReferences(oem, main);
        var zMethods = Module1.ConstructZMethods((classZMethods*)Module1.malloc((uint)sizeof(classZMethods)));
        Module1.SetZMethodsReferences(zMethods, main, generic);
        var wrapper = Module1.ConstructWrapper((ProSimLibWrapper*)Module1.malloc((uint)sizeof(ProSimLibWrapper)));

        const double pressurePsig = 500.0, temperatureF = 80.0, atmosphericPsia = 14.696;
        string[] names = { null, "methane", "ethane", "propane", "nitrogen", "carbon dioxide" };
        int* components = stackalloc int[] { 0, 1, 4, 5, 2, 3 };
        double* fractions = stackalloc double[] { 0.0, 0.90, 0.05, 0.02, 0.02, 0.01 };
        Module1.LoadComponentParameters(zMethods, 5, components);
        Module1.CharacterizeMixture(zMethods, 5, fractions);

        double atm = Module1.ConvertPressure(wrapper, 0, 1, atmosphericPsia, pressurePsig);
        double pressureMPa = atm * 0.101325;
        double temperatureK = Module1.ConvertTemperature(wrapper, 0, 1, temperatureF);
        int code = 0, liquid = 0;
        double density, low, high, pressureLow, pressureHigh;
        Module1.BracketDensity(zMethods, &code, temperatureK, pressureMPa, &density, &low, &high, &pressureLow, &pressureHigh, &liquid);
        for (int step = 0; step < 60; step++)
        {
            density = (low + high) * 0.5;
            if (Module1.ComputePressure(zMethods, density, temperatureK) > pressureMPa)
            {
                high = density;
            }
            else
            {
                low = density;
            }
        }
        double z = Module1.ComputeZ(zMethods, density, temperatureK);

        Console.WriteLine("Natural gas:");
        for (int i = 1; i <= 5; i++)
        {
            Console.WriteLine($"  {names[i],-15} {fractions[i]:P1}");
        }
        Console.WriteLine($"Pressure:    {pressurePsig} psig = {atm:F3} atm ({Module1.ConvertPressure(wrapper, 1, 0, atmosphericPsia, atm):F1} psig back)");
        Console.WriteLine($"Temperature: {temperatureF} F = {temperatureK:F2} K");
        double temperatureR = temperatureF + Module1.afu;
        Console.WriteLine($"Heat-capacity ratio k: {Module1.GetSpecificHeatRatio(oem, pressurePsig, pressurePsig, temperatureR, temperatureR):F4}");
        Console.WriteLine($"Compressibility Z: {z:F5}");
        Console.WriteLine($"Density: {density:F4} mol/dm3");
        Module1.DestroyWrapper(wrapper);
    }
}
