// Stand-ins for the Chartboost and RevMob ad SDKs: no ad network is reached, the calls are printed.
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public class CBBinding
	{
		public static void init() { Debug.Log("Chartboost > init"); }
	}
}

public class RevMob
{
	public static RevMob Start(Dictionary<string, string> appIds)
	{
		Debug.Log("RevMob > start with " + appIds.Count + " app ids");
		return new RevMob();
	}
}
