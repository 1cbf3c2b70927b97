/*
 * Carries the state that the window shares with Repetition: the loaded image paths, the current
 * index into them, the chosen position and the screen size.
 */
using System.Collections;

namespace WallpaperChanger
{
	public class Settings
	{
		ArrayList pathList = new ArrayList();

		int pathListIndex;

		/// <summary>
		/// Index into Stretch, Tile, Center as set by Program.
		/// </summary>
		int position;

		int width;

		int height;

		public ArrayList PathList
		{
			get	{return pathList;}
		}

		public int PathListIndex
		{
			get	{return pathListIndex;}
			set	{pathListIndex = value;}
		}

		public int Position
		{
			get	{return position;}
			set	{position = value;}
		}

		public int Width
		{
			get	{return width;}
			set	{width = value;}
		}

		public int Height
		{
			get	{return height;}
			set	{height = value;}
		}
	}
}
