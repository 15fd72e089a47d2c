/*
 * Checks that WpfFileVersionProvider gives the same file version for a program file on disk as the
 * version attribute compiled into that assembly.
 */
using System.Reflection;
using EvvaRex.CrossPlatform.Wpf;
using Xunit;

namespace EvvaRex.Tests.Desktop
{
    public class PlatformDesktopTests
    {
        [Fact]
        public void WpfFileVersionProvider_reads_the_file_version_stamped_in_a_program_file()
        {
            // The core library is used because it is always loaded, has a path on disk and carries
            // an AssemblyFileVersionAttribute to compare against.
            var assembly = typeof(object).Assembly;

            var version = new WpfFileVersionProvider().GetVersion(assembly.Location);

            // The expected value comes from the assembly's metadata and the actual value from the
            // file path, so both routes must agree.
            Assert.Equal(assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version, version);
        }
    }
}
