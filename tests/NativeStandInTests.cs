/*
 * Tests the kernel's native-facing helpers with blocks from Native.Zeroed: directory listing,
 * UTF-8/UTF-16 conversion, a wide file buffer, a marshal buffer handover, and the
 * stream-calculator wrapper. Text is passed as null-terminated UTF-16 built by WideString, or as a
 * wide string in the C++ library's layout built by StringOf. Results are read at fixed byte
 * offsets into the native structures. The wrapper test sets conditions and then checks that each
 * gas property moves in the direction the underlying calculator's formulas require.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using eRCM_Kernel;
using Xunit;

public unsafe class NativeStandInTests
{
    private static char* WideString(string text)
    {
        // Length + 1 characters of 2 bytes each are allocated. The last character stays zero from
        // Zeroed and acts as the terminator.
        var chars = (char*)Native.Zeroed((text.Length + 1) * 2);
        for (int i = 0; i < text.Length; i++)
        {
            chars[i] = text[i];
        }
        return chars;
    }

    [Fact]
    public void DirectoryReadingListsEveryEntry()
    {
        // A fresh folder with exactly two files means the listing must be ".", "..", and those two
        // names.
        string folder = Path.Combine(Path.GetTempPath(), "kernel-dir-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "first.txt"), "1");
        File.WriteAllText(Path.Combine(folder, "second.dat"), "22");
        try
        {
            _WDIR* dir = Module1.OpenDirectoryW(WideString(folder));
            Assert.True(dir != null);
            var names = new List<string>();
            _WIN32_FIND_DATAW* entry;
            while ((entry = Module1.ReadDirectoryW(dir)) != null)
            {
                // In the WIN32_FIND_DATAW layout, the name starts at byte 44, the low size word at
                // 32, and the attributes at 0, where 0x10 marks a directory.
                names.Add(new string((char*)((byte*)entry + 44)));
                if (names[names.Count - 1] == "second.dat")
                {
                    Assert.Equal(2u, *(uint*)((byte*)entry + 32));
                }
                if (names[names.Count - 1] == "..")
                {
                    Assert.Equal(0x10u, *(uint*)entry & 0x10u);
                }
            }
            // The names are sorted ordinally so the check does not depend on the order
            // ReadDirectoryW returns them in.
            names.Sort(StringComparer.Ordinal);
            Assert.Equal(new[] { ".", "..", "first.txt", "second.dat" }, names);
            Assert.Equal(0, Module1.CloseDirectoryW(dir));

            var holder = (DIR*)Native.Zeroed(sizeof(DIR));
            *(int*)((byte*)holder + 276) = (int)Module1.OpenDirectoryW(WideString(folder));
            Assert.Equal(0, Module1.CloseDirectory(holder));
        }
        finally
        {
            Directory.Delete(folder, true);
        }

        // An empty path and the now-deleted folder both give null, and closing null gives −1.
        Assert.True(Module1.OpenDirectoryW(WideString("")) == null);
        Assert.True(Module1.OpenDirectoryW(WideString(folder)) == null);
        Assert.Equal(-1, Module1.CloseDirectoryW(null));

        // DirentSetErrno must surface the value as the Win32 last error.
        Module1.DirentSetErrno(9);
        Assert.Equal(9, Marshal.GetLastWin32Error());
    }

    [Fact]
    public void DirentConversionsRoundTripANameAndReportTooSmallBuffers()
    {
        // The terminator is included in the bytes. The name is 11 + 2 + 3 + 4 = 20 UTF-8 bytes
        // plus the null, which is 21. In UTF-16 it is 15 units plus the null, which is 16, because
        // 𝄞 takes a surrogate pair.
        byte[] utf8 = Encoding.UTF8.GetBytes("Kompressor-ä€𝄞\0");
        char* wide = (char*)Native.Zeroed(64);
        uint converted;
        fixed (byte* name = utf8)
        {
            Assert.Equal(0, Module1.DirentMbstowcs(&converted, wide, 32u, (sbyte*)name, uint.MaxValue));
            Assert.Equal("Kompressor-ä€𝄞", new string(wide));
            Assert.Equal(16u, converted);
            Assert.Equal(34, Module1.DirentMbstowcs(&converted, (char*)Native.Zeroed(64), 4u, (sbyte*)name, 20u)); // ERANGE
        }
        sbyte* back = (sbyte*)Native.Zeroed(64);
        // Converting back reports 21, which counts the terminator, and the bytes before it decode
        // to the original name.
        Assert.Equal(0, Module1.DirentWcstombs(&converted, back, 64u, wide, uint.MaxValue));
        Assert.Equal((uint)utf8.Length, converted);
        Assert.Equal("Kompressor-ä€𝄞", Encoding.UTF8.GetString((byte*)back, utf8.Length - 1));
        Assert.Equal(34, Module1.DirentWcstombs(&converted, back, 4u, wide, 20u)); // ERANGE
    }

    // A wide string in the C++ library's layout: a pointer at +0 once the capacity at +20 is 8 or more.
    private static std.du* StringOf(string text)
    {
        var s = (byte*)Native.Zeroed(sizeof(std.du));
        *(int*)s = (int)WideString(text);
        *(uint*)(s + 16) = (uint)text.Length;
        *(uint*)(s + 20) = (uint)Math.Max(text.Length, 8);
        return (std.du*)s;
    }

    [Fact]
    public void FileBufferOpensForWritingAndNotAMissingFileForReading()
    {
        string path = Path.Combine(Path.GetTempPath(), "kernel-buffer-" + Guid.NewGuid().ToString("N") + ".txt");
        var buffer = (std.ei*)Native.Zeroed(sizeof(std.ei));
        // Mode 0x02 opens a new path and creates the file. Mode 0x01 on the deleted path leaves
        // the buffer closed.
        Module1.FileBufOpen(buffer, StringOf(path), 0x02, 0x40);
        Assert.True(Module1.FileBufIsOpen(buffer));
        Assert.True(File.Exists(path));
        File.Delete(path);

        var missing = (std.ei*)Native.Zeroed(sizeof(std.ei));
        Module1.FileBufOpen(missing, StringOf(path), 0x01, 0x40);
        Assert.False(Module1.FileBufIsOpen(missing));
    }

    [Fact]
    public void MarshalBufferHandsItsTextOver()
    {
        var holder = (msclr.interop.details.qy*)Native.Zeroed(sizeof(msclr.interop.details.qy));
        byte* text = Native.Zeroed(8);
        text[0] = (byte)'k';
        *(int*)holder = (int)text;
        Assert.True(Module1.GetMarshalBuffer(holder) == (sbyte*)text);
        Assert.True(Module1.ReleaseMarshalBuffer(holder) == (sbyte*)text);
        Assert.True(Module1.GetMarshalBuffer(holder) == null);
    }

    [Fact]
    public void StreamCalculatorThroughTheWrapper()
    {
        // Pressure goes through the wrapper with atmospheric 14.696, and flowrate with molar mass
        // 16.043 at base 14.73 and 519.67; each setter must round-trip through its getter. The
        // calculator handle sits at +0 of the wrapper, which is how AutoRootGet reaches the
        // FlashIsLLV flag.
        var wrapper = Module1.ConstructWrapper((ProSimLibWrapper*)Native.Zeroed(sizeof(ProSimLibWrapper)));
        Module1.SetCalculationTemperature(wrapper, 100.0);
        Assert.Equal(100.0, Module1.GetCalculationTemperature(wrapper), 1);
        Module1.SetCalculationPressure(wrapper, 200.0, 14.696);
        Assert.Equal(200.0, Module1.GetCalculationPressure(wrapper, 14.696), 6);
        Module1.SetCalculationFlowrate(wrapper, 5.0, 16.043, 14.73, 519.67);
        Assert.Equal(5.0, Module1.GetCalculationFlowrate(wrapper, 16.043, 14.73, 519.67), 4);
        Module1.SetFlashIsLLV(wrapper, true);
        Assert.True(Module1.AutoRootGet((msclr.ss*)*(int*)wrapper).FlashIsLLV);
        Module1.SetConvergenceCriterion(wrapper, 1e-7);
        Module1.SetNonEvolutionCriterion(wrapper, 2e-7);
        Module1.SetBranchingCriterion(wrapper, 3e-7);
        Assert.Equal(1e-7, Module1.GetConvergenceCriterion(wrapper));
        Assert.Equal(2e-7, Module1.GetNonEvolutionCriterion(wrapper));
        Assert.Equal(3e-7, Module1.GetBranchingCriterion(wrapper));
        Assert.Equal(16.043, Module1.GetGlobalMolecularWeight(wrapper));
        Assert.False(Module1.HasWater(wrapper));

        double density = Module1.GetGasDensity(wrapper);
        double enthalpy = Module1.GetGasMassEnthalpy(wrapper);
        double entropy = Module1.GetGasMassEntropy(wrapper);
        double viscosity = Module1.GetGasDynamicViscosity(wrapper);
        double conductivity = Module1.GetGasThermalConductivity(wrapper);
        // Raising the temperature at constant pressure lowers the ideal-gas density and raises the
        // enthalpy. It also raises the Sutherland viscosity and, with it, the Eucken conductivity.
        Module1.SetCalculationTemperature(wrapper, 200.0);
        Assert.True(Module1.GetGasDensity(wrapper) < density);
        Assert.True(Module1.GetGasMassEnthalpy(wrapper) > enthalpy);
        Assert.True(Module1.GetGasDynamicViscosity(wrapper) > viscosity);
        Assert.True(Module1.GetGasThermalConductivity(wrapper) > conductivity);
        // Temperature is set back to 100, so only pressure differs from the first readings.
        // Density rises with pressure, and entropy falls through its −R·ln(p) term.
        Module1.SetCalculationPressure(wrapper, 400.0, 14.696);
        Module1.SetCalculationTemperature(wrapper, 100.0);
        Assert.True(Module1.GetGasDensity(wrapper) > density);
        Assert.True(Module1.GetGasMassEntropy(wrapper) < entropy);

        Module1.DestroyWrapper(wrapper);
    }
}
