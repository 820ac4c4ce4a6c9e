// Stand-in for Ultimate Mobile's game service (the sign-in and achievements service): Connect
// signs in at once, and an unlocked achievement is written to the console.
using System;

public enum UM_ConnectionState { DISCONNECTED, CONNECTED }

public class UM_GameServiceManager
{
	public static readonly UM_GameServiceManager instance = new UM_GameServiceManager();

	public UM_ConnectionState ConnectionSate { get; private set; }

	public void Connect()
	{
		ConnectionSate = UM_ConnectionState.CONNECTED;
	}

	public void UnlockAchievement(string id)
	{
		Console.WriteLine("achievement unlocked: " + id);
	}
}
