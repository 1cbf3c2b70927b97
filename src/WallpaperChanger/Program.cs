/*
 * Builds a small window with a list picker, a position picker and a Next button around one shared
 * Settings object. Choosing a list reloads Settings.PathList through Repetition and shows its
 * first entry. Next steps cyclically through the entries. The position picker only stores its
 * index, which takes effect on the next SetBackground call.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WallpaperChanger
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// A given directory is trimmed and gets exactly one trailing separator, matching
			// BaseDirectory, which also ends in one.
			string listDirectory = args.Length > 0
				? args[0].TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar
				: AppDomain.CurrentDomain.BaseDirectory;
			Settings settings = new Settings();
			// The primary screen size is stored so that later background calls can compare images
			// against it.
			settings.Width = Screen.PrimaryScreen.Bounds.Width;
			settings.Height = Screen.PrimaryScreen.Bounds.Height;
			ComboBox lists = new ComboBox();
			lists.DropDownStyle = ComboBoxStyle.DropDownList;
			Repetition.PopulateComboBox(lists, listDirectory);
			lists.SelectedIndexChanged += delegate
			{
				settings.PathList.Clear();
				Repetition.FillArrayList(settings.PathList, listDirectory, (string)lists.SelectedItem);
				settings.PathListIndex = 0;
				// An empty list leaves the current wallpaper unchanged.
				if(settings.PathList.Count > 0)
					Repetition.SetBackground(settings);
			};
			ComboBox positions = new ComboBox();
			positions.DropDownStyle = ComboBoxStyle.DropDownList;
			positions.Items.AddRange(new object[] {"Stretch", "Tile", "Center"});
			positions.SelectedIndex = 0;
			// Indexes are 0 Stretch, 1 Tile, 2 Center.
			positions.SelectedIndexChanged += delegate {settings.Position = positions.SelectedIndex;};
			Button next = new Button();
			next.Text = "Next";
			next.Click += delegate
			{
				if(settings.PathList.Count == 0)
					return;
				// Wraps after the last entry; with 3 paths, index 2 becomes 0.
				settings.PathListIndex = (settings.PathListIndex + 1) % settings.PathList.Count;
				Repetition.SetBackground(settings);
			};
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.Controls.AddRange(new Control[] {lists, positions, next});
			Form form = new Form();
			form.Text = "WallpaperChanger";
			form.Controls.Add(panel);
			Application.Run(form);
		}
	}
}
