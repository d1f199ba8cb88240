// Stand-in for System.Management (WMI), which Mono does not implement and Linux does not have.
// JalteVan's license data queries three Win32 classes; this small library answers them from what
// Linux shows of this machine: /proc/cpuinfo, /sys/class/dmi/id and /etc/machine-id. Written from
// its callers; only the members they call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Runs a "Select * From Win32_Xxx" query over this machine.
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _className;

        public ManagementObjectSearcher(string queryString)
        {
            Match match = Regex.Match(queryString ?? "", @"^\s*select\s+\*\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new ArgumentException("Unsupported query: " + queryString, "queryString");
            _className = match.Groups[1].Value;
        }

        /// <summary>
        /// The instances of the queried class. A class this machine can't answer throws.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            switch (_className.ToLowerInvariant())
            {
                case "win32_processor":
                    return new ManagementObjectCollection(MachineInfo.Processors());
                case "win32_baseboard":
                    return new ManagementObjectCollection(new[] { MachineInfo.BaseBoard() });
                case "win32_operatingsystem":
                    return new ManagementObjectCollection(new[] { MachineInfo.OperatingSystem() });
                default:
                    throw new NotSupportedException("Class not answered here: " + _className);
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The result of a query.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            _objects = objects.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One instance with its properties by name (case-insensitive); a property with no value gives
    /// null.
    /// </summary>
    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(IDictionary<string, object> properties)
        {
            foreach (var property in properties)
                _properties[property.Key] = property.Value;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                return _properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Reads the machine's identity from Linux's files.
    /// </summary>
    internal static class MachineInfo
    {
        // CPUID leaf 1 EDX feature bits in bit order, as /proc/cpuinfo names them (null: reserved).
        private static readonly string[] EdxFlags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep",
            "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx",
            "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe"
        };

        /// <summary>
        /// One Win32_Processor per physical package in /proc/cpuinfo, with its ProcessorId: on x86
        /// the CPUID feature (EDX) and signature (EAX) words as 16 hex digits, on ARM the main ID
        /// register rebuilt from the implementer, variant, architecture, part and revision.
        /// </summary>
        internal static IEnumerable<ManagementObject> Processors()
        {
            var packages = new List<Dictionary<string, string>>();
            var seen = new HashSet<string>();
            foreach (var block in CpuInfoBlocks())
            {
                string physicalId;
                block.TryGetValue("physical id", out physicalId);
                if (seen.Add(physicalId ?? ""))
                    packages.Add(block);
            }

            foreach (var cpu in packages)
            {
                yield return new ManagementObject(new Dictionary<string, object>
                {
                    { "ProcessorId", ProcessorId(cpu) }
                });
            }
        }

        internal static ManagementObject BaseBoard()
        {
            return new ManagementObject(new Dictionary<string, object>
            {
                { "SerialNumber", ReadLine("/sys/class/dmi/id/board_serial") }
            });
        }

        internal static ManagementObject OperatingSystem()
        {
            return new ManagementObject(new Dictionary<string, object>
            {
                { "SerialNumber", ReadLine("/etc/machine-id") ?? ReadLine("/var/lib/dbus/machine-id") }
            });
        }

        private static string ProcessorId(Dictionary<string, string> cpu)
        {
            string flags = Value(cpu, "flags");
            if (flags != null && Value(cpu, "cpu family") != null)
            {
                var present = new HashSet<string>(flags.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                uint edx = 0;
                for (int bit = 0; bit < EdxFlags.Length; bit++)
                {
                    if (EdxFlags[bit] != null && present.Contains(EdxFlags[bit]))
                        edx |= 1u << bit;
                }
                uint family = Number(cpu, "cpu family");
                uint model = Number(cpu, "model");
                uint stepping = Number(cpu, "stepping");
                // Family 15 and above keep the rest in the extended family; families 6 and 15 keep
                // the model's high nibble in the extended model.
                uint baseFamily = Math.Min(family, 15u);
                uint extFamily = family - baseFamily;
                uint extModel = (baseFamily == 6 || baseFamily == 15) ? model >> 4 : 0;
                uint eax = (extFamily << 20) | (extModel << 16) | (baseFamily << 8) | ((model & 0xF) << 4) | (stepping & 0xF);
                return edx.ToString("X8") + eax.ToString("X8");
            }
            if (Value(cpu, "CPU implementer") != null)
            {
                uint midr = (Number(cpu, "CPU implementer") << 24) | (Number(cpu, "CPU variant") << 20)
                    | (0xFu << 16) | (Number(cpu, "CPU part") << 4) | Number(cpu, "CPU revision");
                return midr.ToString("X8");
            }
            return null;
        }

        private static IEnumerable<Dictionary<string, string>> CpuInfoBlocks()
        {
            var blocks = new List<Dictionary<string, string>>();
            var block = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    if (block.Count > 0)
                        blocks.Add(block);
                    block = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    continue;
                }
                string key = line.Substring(0, colon).Trim();
                if (!block.ContainsKey(key))
                    block[key] = line.Substring(colon + 1).Trim();
            }
            if (block.Count > 0)
                blocks.Add(block);
            // ARM lists the identity lines once per core but may put shared lines in a block of
            // their own: each core's block gets the shared lines it lacks.
            var shared = blocks.Where(b => !b.ContainsKey("processor")).SelectMany(b => b).ToList();
            var cores = blocks.Where(b => b.ContainsKey("processor")).ToList();
            foreach (var core in cores)
                foreach (var pair in shared)
                    if (!core.ContainsKey(pair.Key))
                        core[pair.Key] = pair.Value;
            return cores.Count > 0 ? cores : blocks;
        }

        private static string Value(Dictionary<string, string> block, string key)
        {
            string value;
            return block.TryGetValue(key, out value) && value.Length > 0 ? value : null;
        }

        /// <summary>
        /// A decimal or 0x-hex number of a cpuinfo line; 0 when absent.
        /// </summary>
        private static uint Number(Dictionary<string, string> block, string key)
        {
            string value = Value(block, key);
            if (value == null)
                return 0;
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ToUInt32(value.Substring(2), 16);
            uint number;
            return uint.TryParse(value, out number) ? number : 0;
        }

        /// <summary>
        /// The first line of a file, trimmed; null when the file is missing, unreadable or blank.
        /// </summary>
        private static string ReadLine(string path)
        {
            try
            {
                string text = File.ReadAllText(path).Trim();
                return text.Length > 0 ? text.Split('\n')[0].Trim() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
