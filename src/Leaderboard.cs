/*
 * Maps vehicle names to achievement IDs and unlocks them through Play Game Services while the
 * player is signed in. Start fills the map and sets the shared Instance, so ReportAchievement
 * works only after Start has run.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class Leaderboard : MonoBehaviour
{
    public static Leaderboard Instance;

    /// <summary>
    /// Keys are the exact names callers pass to ReportAchievement. Add throws on a repeated key, so
    /// each name appears only once.
    /// </summary>
    public Dictionary<string, string> AchievementsMap = new Dictionary<string, string>();

    // Use this for initialization
    void Start()
    {
        // Null until Start runs; holds the most recently started instance.
        Instance = this;

        AchievementsMap.Add("Taxi", "ACHIEVEMENT_ID_TAXI");		// Taxi
        AchievementsMap.Add("MiniVan", "ACHIEVEMENT_ID_MINIVAN");		// MiniVan
        AchievementsMap.Add("MilkTruck", "ACHIEVEMENT_ID_MILKTRUCK");		// MilkTruck
        AchievementsMap.Add("Van", "ACHIEVEMENT_ID_VAN");		// Van
        AchievementsMap.Add("DumpTruck", "ACHIEVEMENT_ID_DUMPTRUCK");		// DumpTruck
        AchievementsMap.Add("BlueCar", "ACHIEVEMENT_ID_BLUECAR");		// BlueCar
        AchievementsMap.Add("IceCreamTruck", "ACHIEVEMENT_ID_ICECREAMTRUCK");		// IceCreamTruck
        AchievementsMap.Add("StationWagon", "ACHIEVEMENT_ID_STATIONWAGON");		// StationWagon
        AchievementsMap.Add("Pickup", "ACHIEVEMENT_ID_PICKUP");		// Pickup
        AchievementsMap.Add("MailTruck", "ACHIEVEMENT_ID_MAILTRUCK");		// MailTruck
        AchievementsMap.Add("Police", "ACHIEVEMENT_ID_POLICE");		// Police
        AchievementsMap.Add("TowTruck", "ACHIEVEMENT_ID_TOWTRUCK");		// TowTruck
        AchievementsMap.Add("Bus", "ACHIEVEMENT_ID_BUS");		// Bus
        AchievementsMap.Add("4x4", "ACHIEVEMENT_ID_4X4");		// 4x4
        AchievementsMap.Add("Limo", "ACHIEVEMENT_ID_LIMO");		// Limo
        AchievementsMap.Add("RubbishTruck", "ACHIEVEMENT_ID_RUBBISHTRUCK");		// RubbishTruck
        // Callers must pass this key exactly, periods included. "SwatTruck" would not match.
        AchievementsMap.Add("S.W.A.T.Truck", "ACHIEVEMENT_ID_SWATTRUCK");		// SwatTruck
        AchievementsMap.Add("CementMixer", "ACHIEVEMENT_ID_CEMENTMIXER");		// CementMixer
        AchievementsMap.Add("Ambulance", "ACHIEVEMENT_ID_AMBULANCE");		// Ambulance
        AchievementsMap.Add("FireTruck", "ACHIEVEMENT_ID_FIRETRUCK");		// FireTruck
    }

    public void ReportAchievement(string achivementName)
    {
        if (PlayGameServices.isSignedIn())
        {
            Debug.Log("ReportAchievement " + achivementName);
            // An unknown name throws KeyNotFoundException rather than being skipped.
            PlayGameServices.unlockAchievement(AchievementsMap[achivementName], true);
        }
        else
        {
            // The unlock is dropped here; nothing in this class retries it after sign-in.
            Debug.Log("ReportAchievement failed. Not logged in : " + achivementName);
        }
    }
}
