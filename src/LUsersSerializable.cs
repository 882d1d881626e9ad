/*
 * Root object of the save file: all user records, the id counter and a version number.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LUsersSerializable {
	public List<LUserSerializable> users;
	public int idAutoIncrement;
	public int version;
	public LUsersSerializable() {
	}
}
