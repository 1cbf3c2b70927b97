/*
 * Keeps an ordered list of image file descriptions and stores it as a binary ".awl" file, named by
 * Name, inside the list directory. OpenList reads an author string, a version string, a count and
 * that many paths, putting existing files in the list and missing paths in notFiles; SaveList
 * writes the same layout back. Name must be set before opening or saving.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class FileDescrptionListManager
{	
	ArrayList notFiles;
	
	List<FileDescription> list;
	
	string author;
	
	string fileVersion;
	
	string listDirectory;
	
	string name;
	
	int size;
	
	/// <summary>
	/// Set by Up and Down, and cleared by OpenList and by a completed SaveList.
	/// </summary>
	bool listChanged;

	public FileDescrptionListManager(string listDirectory)
	{
		notFiles = new ArrayList(8);
		list = new List<FileDescription>(8);
		author = "sample-user";
		fileVersion = "1.0";
		this.listDirectory = listDirectory;
		name = "";
		size = 0;
		listChanged = false;
		
	}
	
	public bool CreateNewList()
	{
		list.Clear();
		notFiles.Clear();
		return SaveList();
	}
	
	public bool OpenList()
	{
		try
		{
			notFiles.Clear();
			list.Clear();
			listChanged = false;
			FileStream fileStream = new FileStream(listDirectory +
				name + ".awl",FileMode.Open,FileAccess.Read);
			BinaryReader binReader = new BinaryReader(fileStream);
			author = binReader.ReadString();
			fileVersion = binReader.ReadString();
			// Only version "1.0" is read. Any other version closes the streams and returns false,
			// leaving both lists empty.
			switch(fileVersion)
			{
				case "1.0":
					size = binReader.ReadInt32();
					string path;
					for(int i=0; i<size; i++)
					{
						path = binReader.ReadString();
						// Paths whose files no longer exist are not added to the list but are
						// collected in notFiles, which NotFilesList exposes.
						if(File.Exists(path))
						{
							FileInfo fileInfo = new FileInfo(path);
							list.Add(new FileDescription(
									fileInfo.DirectoryName,
									fileInfo.Name,
									fileInfo.FullName
									)
								);						
						}
						else notFiles.Add(path);
					}				
				break;
				default:
					binReader.Close();
					fileStream.Close();
					return false;
			}
			binReader.Close();
			fileStream.Close();
		}
		catch(IOException)
		{
			// Only IOException is caught, so a missing list file returns false, while other
			// exceptions propagate.
			return false;
		}
		return true;
	}
	
	public bool SaveList()
	{
		try
		{
			FileStream fileStream = new FileStream(listDirectory +
						name + ".awl",FileMode.OpenOrCreate,FileAccess.Write);
			BinaryWriter binWriter = new BinaryWriter(fileStream);
			
			binWriter.Write("sample-user");
			
			binWriter.Write("1.0");
			
			// The count comes before the paths so that OpenList knows how many strings to read.
			binWriter.Write(list.Count);
			
			for(int i=0; i<list.Count; i++)
				binWriter.Write(list[i].FullName);
			
			binWriter.Close();
			fileStream.Close();
			listChanged = false;
		}
		catch(IOException)
		{
			return false;
		}
		return true;
	}
	
	public List<FileDescription> FileDescriptionList
	{
		get	{return list;}
		set	{list = value;}
	}

	/// <summary>
	/// The index must be at least 1. Moving index 3 removes that item and reinserts it at 2,
	/// swapping it with the item before it.
	/// </summary>
	public void Up(int index)
	{
		FileDescription file = list[index];
		list.RemoveAt(index);
		list.Insert(index-1,file);
		listChanged = true;
	}

	/// <summary>
	/// The index must be at most Size-2, because after the removal the item is reinserted at
	/// index+1.
	/// </summary>
	public void Down(int index)
	{
		FileDescription file = list[index];
		list.RemoveAt(index);
		list.Insert(index+1,file);
		listChanged = true;

	}

	public int Size
	{
		get	{return list.Count;}
	}

	public ArrayList NotFilesList
	{
		get {return notFiles;}
	}

	public bool ListChanged
	{
		get	{return listChanged;}
		set	{listChanged = value;}
	}

	public string Name
	{
		get	{return name;}
		set	{name = value;}
	}
}
