/*
 * Tests MonitorApi's panel model checks, device listing, adapter and monitor lookup, and
 * back/front panel detection against device lists written to temporary files. UseFile writes the
 * lines and points an environment variable at the file. Because that variable is shared by the
 * whole process, parallel test runs are turned off, so one test's file cannot replace another's
 * mid-test. UsePanels is also used by the form test in ActiveDesktopTests.
 */
using System;
using System.IO;
using System.Linq;
using drataVex;
using Xunit;

// The tests point the stand-ins at their own files through the environment.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace beltaRex.Tests
{
    public class MonitorApiTests
    {
        // Writes a data file for a stand-in and points its environment variable at it
        internal static void UseFile( string variable, params string[] lines )
        {
            // Each call gets a new unique file, so an earlier test's data is never overwritten;
            // only the variable is switched.
            string path = Path.GetTempFileName();
            File.WriteAllLines( path, lines );
            Environment.SetEnvironmentVariable( variable, path );
        }

        // A device file for stubs/user32.c
        static void UseDevices( params string[] lines ) => UseFile( "DISPLAY_DEVICES", lines );

        // The two Xvfb screens, each with a monitor of the given model
        internal static void UsePanels( string model0, string model1 )
        {
            // Each line holds the kind, the device name, a description, the state flags and, for
            // monitors, a device ID whose middle segment is the model; the adapter flags value 5
            // is what the adapter lookup test reads as attached and primary, and 3 is the monitor
            // value the monitor lookup test accepts.
            UseDevices( "adapter|Display 0|Adapter 0|0x5",
                        "monitor|Display 0\\Monitor0|Panel 0|0x3|MONITOR\\" + model0 + "\\0000",
                        "adapter|Display 1|Adapter 1|0x1",
                        "monitor|Display 1\\Monitor0|Panel 1|0x3|MONITOR\\" + model1 + "\\0001" );
        }

        [Fact]
        public void PanelModelsFollowTheBackAndFrontLists()
        {
            // Per the expected arrays, CMO3228 and CMO3229 are in both lists, CMO3237 and CMO3238
            // are back only, CMO3239 is front only and ABC1234 is in neither.
            string[] models = { "CMO3228", "CMO3229", "CMO3237", "CMO3238", "CMO3239", "ABC1234" };

            Assert.Equal( new[] { true, true, true, true, false, false }, models.Select( MonitorApi.CheckBackPanel ) );
            Assert.Equal( new[] { true, true, false, false, true, false }, models.Select( MonitorApi.CheckFrontPanel ) );
        }

        [Fact]
        public void DisplayDevicesListsAdaptersAndTheMonitorsOfOne()
        {
            // Monitor lines follow their adapter and carry its name as a prefix; A has two
            // monitors and B has one.
            UseDevices( "adapter|A|Adapter A|1", "monitor|A\\M0|First|3|MONITOR\\X\\0", "monitor|A\\M1|Second|3|MONITOR\\Y\\1",
                        "adapter|B|Adapter B|1", "monitor|B\\M0|Third|3|MONITOR\\Z\\0" );

            Assert.Equal( new[] { "A", "B" }, MonitorApi.DisplayDevices( null ).Select( d => d.DeviceName ) );
            Assert.Equal( new[] { "First", "Second" }, MonitorApi.DisplayDevices( "A" ).Select( d => d.DeviceString ) );
            // An adapter name with no entry gives an empty sequence rather than an error.
            Assert.Empty( MonitorApi.DisplayDevices( "C" ) );
        }

        [Fact]
        public void GetAdapterDataFindsTheAdapterByName()
        {
            UseDevices( "adapter|A|Adapter A|1", "adapter|B|Adapter B|5" );
            DISPLAY_DEVICE d = new DISPLAY_DEVICE();

            Assert.True( MonitorApi.GetAdapterData( "B", ref d ) );
            Assert.Equal( "Adapter B", d.DeviceString );
            // The single number 5 is read back as these two flags together.
            Assert.Equal( DispDevFlags.ATTACHED_TO_DESKTOP | DispDevFlags.PRIMARY_DEVICE, d.StateFlags );
            Assert.False( MonitorApi.GetAdapterData( "C", ref d ) );
        }

        [Fact]
        public void GetMonitorDataTakesTheFirstActiveAndAttachedMonitor()
        {
            // The first monitor has flags 1 and is skipped; the second has 3 and is the one
            // returned.
            UseDevices( "adapter|A|Adapter A|1", "monitor|A\\M0|Active only|1|MONITOR\\X\\0",
                        "monitor|A\\M1|Shown|3|MONITOR\\Y\\1", "adapter|B|Adapter B|1" );
            DISPLAY_DEVICE d = new DISPLAY_DEVICE();

            Assert.True( MonitorApi.GetMonitorData( "A", ref d ) );
            Assert.Equal( "Shown", d.DeviceString );
            Assert.Equal( "MONITOR\\Y\\1", d.DeviceID );
            // Adapter B has no monitor lines, so the lookup reports failure.
            Assert.False( MonitorApi.GetMonitorData( "B", ref d ) );
        }

        [Fact]
        public void GetiZ3DPanelsFindsBackAndFrontByModel()
        {
            System.Windows.Forms.Screen back, front;

            UsePanels( "CMO3238", "CMO3239" );
            MonitorApi.GetiZ3DPanels( out back, out front );
            Assert.Equal( "Display 0", back.DeviceName );
            Assert.Equal( "Display 1", front.DeviceName );

            // Models in neither list leave both panels null, which the form shows as "not found".
            UsePanels( "ABC1234", "ABC1235" );
            MonitorApi.GetiZ3DPanels( out back, out front );
            Assert.Null( back );
            Assert.Null( front );

            // A model in both lists on both screens: the first screen becomes back.
            UsePanels( "CMO3228", "CMO3228" );
            MonitorApi.GetiZ3DPanels( out back, out front );
            Assert.Equal( "Display 0", back.DeviceName );
            Assert.Equal( "Display 1", front.DeviceName );
        }
    }
}
