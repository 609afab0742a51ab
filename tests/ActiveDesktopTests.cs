/*
 * Checks that ActiveDesktop saves wallpaper, style, pattern and item options through ApplyChanges,
 * and that it lists desktop items in file order with matching index access. Also checks that
 * MainForm loads its controls from ActiveDesktop and writes the wallpaper back to it. Each test
 * first writes its own desktop file. Values are then read through a new ActiveDesktop, so a
 * passing assertion shows a value was saved and not only held in the first object.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace beltaRex.Tests
{
    public class ActiveDesktopTests
    {
        // A desktop file for stubs/ole32.c
        static void UseDesktop( params string[] lines ) => MonitorApiTests.UseFile( "ACTIVE_DESKTOP", lines );

        [Fact]
        public void WallpaperStyleAndPatternAreSavedByApplyChanges()
        {
            UseDesktop();
            ActiveDesktop ad = new ActiveDesktop();
            // Non-ASCII characters check that the path survives saving and reloading unchanged.
            ad.Wallpaper = "/home/user/Pictures/été.bmp";
            ad.WpStyle = WPStyle.Tile;
            ad.Pattern = "0 24 60 126 60 24 0 0";
            ad.ApplyChanges( ADFlags.All );

            ActiveDesktop again = new ActiveDesktop();
            Assert.Equal( "/home/user/Pictures/été.bmp", again.Wallpaper );
            Assert.Equal( WPStyle.Tile, again.WpStyle );
            Assert.Equal( "0 24 60 126 60 24 0 0", again.Pattern );
        }

        [Fact]
        public void EnumeratingListsTheDesktopItemsInOrder()
        {
            // Each item line holds the kind, a type number, the friendly name and the source; per
            // the assertions below, 1 reads back as PICTURE and 2 as WEBSITE.
            UseDesktop( "item|1|Photo|/home/user/photo.jpg", "item|2|Weather|https://weather.example/" );
            ActiveDesktop ad = new ActiveDesktop();

            COMPONENT[] items = ad.ToArray();
            Assert.Equal( new[] { "Photo", "Weather" }, items.Select( c => c.wszFriendlyName ) );
            Assert.Equal( new[] { "/home/user/photo.jpg", "https://weather.example/" }, items.Select( c => c.wszSource ) );
            Assert.Equal( COMP_TYPE.PICTURE, items[0].iComponentType );
            Assert.Equal( COMP_TYPE.WEBSITE, items[1].iComponentType );
            // The indexer must agree with enumeration, since MainForm's selection handler maps
            // list positions through it.
            Assert.Equal( items[1].wszSource, ad[1].wszSource );
        }

        [Fact]
        public void DesktopItemOptionsAreSavedByApplyChanges()
        {
            // Per the asserts, the first number is fEnableComponents and the second
            // fActiveDesktop; both are flipped below so that each change is visible.
            UseDesktop( "options|1|0" );
            ActiveDesktop ad = new ActiveDesktop();
            COMPONENTSOPT options = ad.DesktopItemOptions;
            Assert.True( options.fEnableComponents );
            Assert.False( options.fActiveDesktop );

            options.fEnableComponents = false;
            options.fActiveDesktop = true;
            ad.DesktopItemOptions = options;
            ad.ApplyChanges( ADFlags.All );

            COMPONENTSOPT again = new ActiveDesktop().DesktopItemOptions;
            Assert.False( again.fEnableComponents );
            Assert.True( again.fActiveDesktop );
        }

        [Fact]
        public void MainFormShowsThePanelsAndAppliesTheWallpaper()
        {
            UseDesktop( "wallpaper|/old.bmp", "item|1|Photo|/home/user/photo.jpg" );
            // CMO3238 is a back-only model and CMO3239 a front-only model, so Display 0 is back
            // and Display 1 is front.
            MonitorApiTests.UsePanels( "CMO3238", "CMO3239" );

            using (MainForm form = new MainForm())
            {
                form.Show();
                // StartsWith is used because the label goes on to include the screen bounds and
                // the adapter description.
                Assert.StartsWith( "Back panel: Display 0", form.Controls.Find( "backPanelLabel", true )[0].Text );
                // Two adapters give two root nodes; their monitors are child nodes and are not
                // counted here.
                Assert.Equal( 2, ((TreeView)form.Controls.Find( "devicesTreeView", true )[0]).Nodes.Count );

                TextBox wallpaper = (TextBox)form.Controls.Find( "wallpaperTextBox", true )[0];
                Assert.Equal( "/old.bmp", wallpaper.Text );
                // The click goes through the Apply handler, and the form is disposed before the
                // reload below checks the saved value.
                wallpaper.Text = "/new.bmp";
                ((Button)form.Controls.Find( "applyButton", true )[0]).PerformClick();
            }

            Assert.Equal( "/new.bmp", new ActiveDesktop().Wallpaper );
        }
    }
}
