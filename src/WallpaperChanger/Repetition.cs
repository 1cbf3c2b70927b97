using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WallpaperChanger
{
	public static class Repetition
	{
		public static void PopulateComboBox(ComboBox comboBox, string directory)
		{
			comboBox.Items.Clear();
			DirectoryInfo directoryInfo = new DirectoryInfo(directory);
			foreach(FileInfo file in directoryInfo.GetFiles())
			{
				// The extension match ignores case.
				if(file.Extension.ToLower() == ".awl")
					comboBox.Items.Add(file.Name.Substring(0,file.Name.IndexOf('.')));
			}
		}

		public static void FillArrayList(ArrayList arrayList, string listDirectory, 
			string name)
		{
			FileDescrptionListManager fileManager 
				= new FileDescrptionListManager(listDirectory);
			fileManager.Name = name;
			// The result is not checked; an unreadable list adds nothing, or only the entries read
			// before the failure.
			fileManager.OpenList();
			for(int i=0;i<fileManager.Size;i++)
				arrayList.Add(fileManager.FileDescriptionList[i].FullName);
		}

		/// <summary>
		/// Sets the current image of the list as the desktop background.
		/// A tiled image larger than the screen is centred instead.
		/// </summary>
		public static void SetBackground(Settings settings)
		{
			string path = settings.PathList[settings.PathListIndex].ToString();
			SetBackground(settings, path);
		}

		/// <summary>
		/// Sets the given image as the desktop background.
		/// A tiled image larger than the screen is centred instead.
		/// </summary>
		public static void SetBackground(Settings settings, string path)
		{
			Bitmap bitmap = new Bitmap(path);
			ChangeWallpaper changeWallpaper = new ChangeWallpaper();
			int position = settings.Position;
			// Only tiled mode is downgraded, and only when either side exceeds the screen size
			// held in settings.
			if(position == 1)
			{
				if(bitmap.Width > settings.Width || bitmap.Height > settings.Height)
					position = 2;
			}
			switch(position)
			{
				case 1:
					changeWallpaper.ApplyWallpaper(bitmap, path, "1", "0");
					return;
				case 2:
					changeWallpaper.ApplyWallpaper(bitmap, path, "0", "0");
					return;
				// Any position other than 1 or 2 lands here.
				default:
					changeWallpaper.ApplyWallpaper(bitmap, path, "0", "2");
					return;
			}
		}
	}
}
