// Stand-in for the outside stream-calculator library, a thermodynamic engine that no package
// registry serves. It keeps the members the kernel's wrapper calls and computes every gas
// property from its own temperature and pressure for one ideal gas, methane, with no water.
using System;

namespace SFAStreamCalculator
{
    public class NumericalParameters
    {
        public double ConvergenceCriterion { get; set; } = 1e-6;
        public double NonEvolutionCriterion { get; set; } = 1e-8;
        public double BranchingCriterion { get; set; } = 1e-4;
    }

    public class SFAStreamCalculator
    {
        const double MolarMass = 16.043;           // g/mol
        const double GasConstant = 8.314462618;    // J/(mol K)
        const double MolarHeatCapacity = 35.69;    // J/(mol K), ideal-gas cp
        const double ReferenceTemperature = 298.15;  // K
        const double ReferencePressure = 1.0;       // atm
        const double PascalPerAtm = 101325.0;

        public bool FlashIsLLV { get; set; }
        public double CalculationTemperature { get; set; } = ReferenceTemperature; // K
        public double CalculationPressure { get; set; } = ReferencePressure;       // atm
        public double CalculationFlowrate { get; set; }
        public NumericalParameters NumericalParameters { get; } = new NumericalParameters();

        public double GlobalMolecularWeight() => MolarMass;

        public bool HasWater() => false;

        double SpecificGasConstant => GasConstant / MolarMass * 1000.0;             // J/(kg K)
        double SpecificHeatCapacity => MolarHeatCapacity / MolarMass * 1000.0;       // J/(kg K)

        /// <summary>kg/m3, from the ideal-gas law.</summary>
        public double GasDensity() => CalculationPressure * PascalPerAtm / (SpecificGasConstant * CalculationTemperature);

        /// <summary>J/kg, from the reference temperature.</summary>
        public double GasMassEnthalpy() => SpecificHeatCapacity * (CalculationTemperature - ReferenceTemperature);

        /// <summary>J/(kg K), from the reference temperature and pressure.</summary>
        public double GasMassEntropy() =>
            SpecificHeatCapacity * Math.Log(CalculationTemperature / ReferenceTemperature)
            - SpecificGasConstant * Math.Log(CalculationPressure / ReferencePressure);

        /// <summary>Pa s, by Sutherland's law (methane: 1.1e-5 Pa s at 273 K, constant 198 K).</summary>
        public double GasDynamicViscosity()
        {
            double t = CalculationTemperature;
            return 1.1e-5 * Math.Pow(t / 273.15, 1.5) * (273.15 + 198.0) / (t + 198.0);
        }

        /// <summary>W/(m K), by Eucken's relation from the viscosity.</summary>
        public double GasThermalConductivity() =>
            GasDynamicViscosity() * (SpecificHeatCapacity + 1.25 * SpecificGasConstant);
    }
}
