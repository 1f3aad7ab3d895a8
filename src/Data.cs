/*
 * Saves and loads the game state as binary files under the user's application data folder.
 * SaveList and SaveExists work on .sav names in the save folder, PerformSave writes
 * GameC.gc.registry to one file and PerformLoad reads it back into that same field, so the
 * registry created here in Awake is not the one saved.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class Data : MonoBehaviour
{
	public static Data data;
	public Dictionary<string,string> SaveData;
	public d_Registry registry;
	public string gameDir = "Draught";
	public string saveDir = "Saves";
	
	// Use this for initialization
	void Awake()
	{
		data = this;
		registry = new d_Registry ();
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public DirectoryInfo GetGameDir()
	{
		CheckDirectories ();
		return new DirectoryInfo (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData) + "/" + gameDir + "/");
	}
	public DirectoryInfo GetSaveDir()
	{
		CheckDirectories ();
		// The folder name is the literal Saves here and in GetSaveDirString, while
		// CheckDirectories builds it from saveDir.
		return new DirectoryInfo (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData) + "/" + gameDir + "/Saves/");
	}
	public string GetSaveDirString()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/" + gameDir + "/Saves/";
	}
	public void CheckDirectories()
	{
		string appDir = Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData) + "/" + gameDir + "/" + saveDir + "/";
		Directory.CreateDirectory (appDir);
	}
	public bool SaveExists(string key)
	{
		foreach (string fileTrimmed in SaveList ()) 
		{
			// Compares names without the .sav extension, so key "Save" matches Save.sav.
			if(key == fileTrimmed)
				return true;
		}
		return false;
	}
	public List<string> SaveList()
	{
		CheckDirectories ();
		string[] files = Directory.GetFiles (GetSaveDirString(), "*.sav");
		List<string> names = new List<string> ();
		foreach (string file in files) 
		{
			string fileTrimmed = Path.GetFileNameWithoutExtension(file);
			names.Add(fileTrimmed);
		}
		return names;
	}
	public bool PerformSave(string index)
	{
		CheckDirectories ();
		
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file;
		try 
		{
			// Only a failure to create the file returns false; errors while serializing are not
			// caught here.
			file = File.Create (GetSaveDir() + index + ".sav");
		}
		catch (IOException)
		{
			return false;
		}
		
		using (file)
		{
			bf.Serialize (file, GameC.gc.registry);
		}
		return true;
	}
	public void PerformLoad(string index)
	{
		// A missing file leaves the current registry unchanged.
		if (File.Exists (GetSaveDir() + index + ".sav")) 
		{
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveBinder ();
			using (FileStream file = File.Open (GetSaveDir() + index + ".sav", FileMode.Open))
			{
				GameC.gc.registry = (d_Registry)bf.Deserialize (file);
			}
		}
	}
}

/// <summary>
/// Lets a save build only the registry and the types it holds; any other type in the file is refused.
/// </summary>
public class SaveBinder : SerializationBinder
{
	static readonly Type[] saveTypes = { typeof(d_Registry), typeof(d_City), typeof(d_Recipe), typeof(List<int>), typeof(List<string>), typeof(List<d_City>), typeof(List<d_Recipe>) };

	public override Type BindToType(string assemblyName, string typeName)
	{
		// Resolves the name exactly as written in the file; a type that cannot be found yields
		// null, which is not in the list and is refused too.
		Type type = Type.GetType (typeName + ", " + assemblyName);
		if (Array.IndexOf (saveTypes, type) < 0)
			throw new SerializationException ("A save may not hold " + typeName);
		return type;
	}
}
