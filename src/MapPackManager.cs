/*
 * Declares two callback signatures: import status with file counts and a finished flag, and
 * cancel-button enabling.
 */
using System;


namespace BFToolBox
{
	// Delegate methods
	//*****************
	public delegate void delSetImportStatus(	string currPic, 
		string Modname, 
		string Mapname, 
		string filename,
		string fileCount, 
		string filesCountAll,
		bool finished);

	public delegate void delSetFormSizeAfterPicDL(
		bool cancelButtonEnabled);

}
