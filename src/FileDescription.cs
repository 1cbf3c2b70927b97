/// <summary>
/// Holds one image's full path; the directory and name arguments are discarded.
/// </summary>
public class FileDescription
{
	string fullName;

	public FileDescription(string directoryName, string name, string fullName)
	{
		this.fullName = fullName;
	}

	public string FullName
	{
		get	{return fullName;}
	}
}
