/*
 * Sets the Windows desktop wallpaper from a bitmap. ApplyWallpaper writes the tile and style
 * strings under the current user's Control Panel\Desktop key, saves the bitmap as a BMP in the
 * temp folder, then passes that file to SystemParametersInfo.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace WallpaperChanger
{
	public class ChangeWallpaper
	{
		const int SPI_SETDESKWALLPAPER = 20;
		const int SPIF_UPDATEINIFILE = 1;
		const int SPIF_SENDWININICHANGE = 2;

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		static extern int SystemParametersInfo(int action, int param, string value, int flags);

		/// <summary>
		/// Makes the bitmap, saved as a BMP in the temp folder, the desktop background.
		/// </summary>
		public void ApplyWallpaper(Bitmap bitmap, string path, string tileWallpaper, string wallpaperStyle)
		{
			// The registry values are written before the wallpaper call so they are already in
			// place when it is applied.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop");
			key.SetValue("TileWallpaper", tileWallpaper);
			key.SetValue("WallpaperStyle", wallpaperStyle);
			key.Close();
			// Only the source name is kept, so a.png becomes a.bmp in temp and overwrites any
			// earlier file of that name.
			string file = Path.Combine(Path.GetTempPath(),
				Path.GetFileNameWithoutExtension(path) + ".bmp");
			bitmap.Save(file, ImageFormat.Bmp);
			SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, file,
				SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
		}
	}
}
