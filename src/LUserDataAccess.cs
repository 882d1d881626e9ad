/*
 * Holds every user in a singleton, keyed by id as LUserSerializable records, and persists them all
 * as one BinaryFormatter file under Application.persistentDataPath. Instance builds the object and
 * loads the file on first use. Every change writes the whole set with Save and then reloads it
 * with Load, so the dictionary mirrors the file. Callers receive new LUser objects converted from
 * the records, so their edits reach disk only through UpdateUser.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class LUserDataAccess {
	private string FILENAME = "/playersInfo.dat";
	private Dictionary<int, LUserSerializable> usersDictionary;
	private int idAutoIncrement;
	private int SERIALIZE_VERSION;

	private static LUserDataAccess userData;
	private LUserDataAccess()
	{

	}
	public int UsersNumber { 
		get {
			return usersDictionary.Count;
		}
	}

	private List<LUserSerializable> UsersList { 
		get {
			 List<LUserSerializable> users = new List<LUserSerializable>();
			users.AddRange(usersDictionary.Values);
			return users;
		}
	}
	public LUser CreateUser(string name, string googleId, List<IntObject> configurations){
		LUserSerializable userS = new LUserSerializable (idAutoIncrement, name, googleId, configurations);
		usersDictionary.Add (userS.id, userS);
		// The counter is saved with the file, so a removed user's id is not reused until
		// DeleteAllUsers resets it.
		idAutoIncrement++;
		Save ();
		Load ();
		DebugLog ("user created", (LUser)userS);
		return (LUser)userS;
	}
	private void DebugLog(string action, LUser u){
	}
	public void UpdateUser(LUser u){
		// The cast builds a new record from u, which replaces the stored one or is added if the id
		// is new.
		usersDictionary [u.Id] = (LUserSerializable)u;
		Save ();
		Load ();
		DebugLog ("user updated", u);
	}
	public void RemoveUser(int id){
		if (usersDictionary.ContainsKey (id)) {
			usersDictionary.Remove (id);
			Save ();
			Load ();
		}
	}
	public bool ThisUserExist(int id){
		return usersDictionary.ContainsKey(id);
	}
	
	public LUser GetFirstUser(){
		// Throws when there are no users; "first" follows the dictionary's enumeration order.
		return (LUser)UsersList[0];
	}
	public LUser SearchUserByGooglePlusId(string googleId){
		foreach(LUserSerializable userS in UsersList){
			// Returns the first matching record.
			if(userS.googleId.Equals(googleId)){
				return (LUser)userS;
			}
		}
		return null;
	}

	public void Save(){
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create (Application.persistentDataPath + FILENAME);
		LUsersSerializable luserSerializable = new LUsersSerializable ();
		luserSerializable.users = UsersList;
		luserSerializable.idAutoIncrement = idAutoIncrement;
		luserSerializable.version = SERIALIZE_VERSION;
		bf.Serialize (file, luserSerializable);
		file.Close ();
	}
	public void Load(){
		usersDictionary = new Dictionary<int, LUserSerializable> ();
		// Reset before reading, so a missing file leaves no users and a counter of 0.
		idAutoIncrement = 0;
		if (File.Exists (Application.persistentDataPath + FILENAME)) {
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + FILENAME, FileMode.Open);
			LUsersSerializable luserSerializable;
			try {
				luserSerializable = (LUsersSerializable)bf.Deserialize (file);
			} finally {
				file.Close ();
			}
			idAutoIncrement=luserSerializable.idAutoIncrement;
			foreach(LUserSerializable userS in luserSerializable.users){
				usersDictionary.Add(userS.id,userS);
			}
		}
	}
	public void DeleteAllUsers(){
		string fullFilename = Application.persistentDataPath + FILENAME;
		if (File.Exists (fullFilename)) {
			File.Delete(fullFilename);
		}
		Load ();
	}
	public static LUserDataAccess Instance(){
		if (userData == null) {
			userData=new LUserDataAccess();
			// Loads only on first creation; later calls share the same cached dictionary.
			userData.Load();
		}
		return userData;
	}

}
