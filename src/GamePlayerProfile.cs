namespace BFToolBox
{
	/// <summary>
	/// Enthält die benötigten Informationen zu einem Profil.
	/// </summary>
	public class GamePlayerProfile
	{
		//Privateigenschaften
		private string name;
		private string password;
		//Ende Privateigenschaften
		//Öffentlicheigenschaften
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}
		//Ende Öffentlicheigenschaften

		
		public GamePlayerProfile()
		{
		}

	} //Class
} //Namespace
