/*
 * Exercises list files, Repetition and wallpaper setting inside a fresh temp directory. Helpers
 * create small images, save a list named list through FileDescrptionListManager and read it back
 * through Repetition.FillArrayList. The tests check how missing files and unknown versions are
 * handled, reordering, filling the combo box, and the registry values and BMP written by
 * SetBackground.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using WallpaperChanger;
using Xunit;

public class WallpaperChangerTests
{
	/// <summary>
	/// xUnit builds a new instance per test, so each test gets its own directory; the trailing
	/// separator lets names be appended directly.
	/// </summary>
	string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;

	public WallpaperChangerTests()
	{
		Directory.CreateDirectory(dir);
	}

	string Image(string name, int size)
	{
		// Writes a blank square image; its side lets SetBackground's choice be observed.
		new Bitmap(size, size).Save(dir + name);
		return dir + name;
	}

	FileDescrptionListManager Manager()
	{
		FileDescrptionListManager manager = new FileDescrptionListManager(dir);
		manager.Name = "list";
		return manager;
	}

	FileDescrptionListManager Save(params string[] paths)
	{
		FileDescrptionListManager manager = Manager();
		Assert.True(manager.CreateNewList());
		foreach(string path in paths)
			manager.FileDescriptionList.Add(new FileDescription(dir, Path.GetFileName(path), path));
		Assert.True(manager.SaveList());
		return manager;
	}

	ArrayList Fill()
	{
		ArrayList paths = new ArrayList();
		Repetition.FillArrayList(paths, dir, "list");
		return paths;
	}

	[Fact]
	public void OpenListSeparatesMissingFiles()
	{
		string a = Image("a.png", 1), b = Image("b.png", 1);
		Save(a, b);
		File.Delete(b);
		FileDescrptionListManager manager = Manager();
		Assert.True(manager.OpenList());
		Assert.Equal(a, Assert.Single(manager.FileDescriptionList).FullName);
		Assert.Equal(b, Assert.Single(manager.NotFilesList));
	}

	[Fact]
	public void OpenListRefusesMissingListAndUnknownVersion()
	{
		Assert.False(Manager().OpenList());
		Save();
		// Overwrites the saved list with two strings whose second is a version that OpenList must
		// reject.
		using(BinaryWriter writer = new BinaryWriter(File.Create(dir + "list.awl")))
		{
			writer.Write("someone");
			writer.Write("2.0");
		}
		Assert.False(Manager().OpenList());
	}

	[Fact]
	public void SaveListKeepsUpAndDown()
	{
		string a = Image("a.png", 1), b = Image("b.png", 1), c = Image("c.png", 1);
		FileDescrptionListManager manager = Save(a, b, c);
		// On a, b, c, Up(2) gives a, c, b and Down(0) gives c, a, b, the order checked below.
		manager.Up(2);
		manager.Down(0);
		Assert.True(manager.ListChanged);
		manager.SaveList();
		Assert.False(manager.ListChanged);
		Assert.Equal(new object[] {c, a, b}, Fill().ToArray());
	}

	[Fact]
	public void PopulateComboBoxNamesTheLists()
	{
		Save();
		// The upper-case name checks that the extension is matched regardless of case and that the
		// shown name keeps the file's own spelling. The png and the earlier item must not remain.
		File.Move(dir + "list.awl", dir + "List.AWL");
		Image("a.png", 1);
		ComboBox comboBox = new ComboBox();
		comboBox.Items.Add("old");
		Repetition.PopulateComboBox(comboBox, dir);
		Assert.Equal("List", Assert.Single(comboBox.Items));
	}

	[Fact]
	public void FillArrayListAddsExistingImages()
	{
		string a = Image("a.png", 1);
		// The missing gone.png entry must be skipped.
		Save(a, dir + "gone.png");
		Assert.Equal(new object[] {a}, Fill().ToArray());
	}

	/// <summary>
	/// The screen is 6 by 6. With position 1, a 4-pixel image writes tile 1 but an 8-pixel one
	/// writes 0. Position 2 writes 0 and 0, and position 3 writes style 2.
	/// </summary>
	[Theory]
	[InlineData(1, 4, "1", "0")]
	[InlineData(1, 8, "0", "0")]
	[InlineData(2, 4, "0", "0")]
	[InlineData(3, 4, "0", "2")]
	public void SetBackgroundWritesThePosition(int position, int size, string tile, string style)
	{
		Settings settings = new Settings();
		settings.Position = position;
		settings.Width = 6;
		settings.Height = 6;
		settings.PathList.Add(Image("x.png", 1));
		settings.PathList.Add(Image("a.png", size));
		// Index 1 ensures the current entry is used rather than the first.
		settings.PathListIndex = 1;
		Repetition.SetBackground(settings);
		RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop");
		Assert.Equal(tile, key.GetValue("TileWallpaper"));
		Assert.Equal(style, key.GetValue("WallpaperStyle"));
		// The file lands at temp a.bmp because the source name is kept; the width shows the image
		// was saved unscaled.
		using(Bitmap saved = new Bitmap(Path.GetTempPath() + "a.bmp"))
		{
			Assert.Equal(ImageFormat.Bmp, saved.RawFormat);
			Assert.Equal(size, saved.Width);
		}
	}
}
