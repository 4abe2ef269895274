using UnityEngine;

public class Rank {
    public string Title;
    public int Requirement;
    public float CoinsPerSecond;
    public int Index;
    public int PeopleOnMars;

    public Rank(string title, int requirement, float coinsPerSecond, int people) {
        Title = title;
        Requirement = requirement;
        CoinsPerSecond = coinsPerSecond;
        PeopleOnMars = people;
    }
}

public class Ranks : MonoBehaviour {
    /// <summary>
    /// Ordered by rising Requirement. GetCurrentRank scans from the end and returns the first rank
    /// reached.
    /// </summary>
    public static Rank[] Library = {
        new Rank("Novice", 0, 0, 0),
        new Rank("Flight Operator", 15, (1f/45), 5),
        new Rank("Engineer", 100, (1f/18f), 15),
        new Rank("Administrator", 300, (1f/9f), 30),
        new Rank("Chief of Staff", 600, (1f/6f), 40),
        new Rank("Flight Director", 1200, (1f/4.5f), 50),
        new Rank("Mission Planner", 2000, 0.36111f, 55),
        new Rank("Mission Director", 3000, 0.5f, 60),
        new Rank("Chief Engineer", 6000, (1.1f/1.8f), 65),
        new Rank("Almost Elon", 10000, 0.75f, 70)
    };

    public static Rank GetCurrentRank() {
        int people = ResourceManager.CurrentPeopleInMars;

        // Stops above 0: the first rank, with Requirement 0, is the fallback.
        for (int i = Library.Length - 1; i > 0; i--) {
            if (people >= Library[i].Requirement) {
                // Index is set only here, so it stays 0 until this rank has been returned once.
                Library[i].Index = i;
                return Library[i];
            }
        }

        return Library[0];
    }

    public static bool GotRankUp(int add) {
        int people = ResourceManager.CurrentPeopleInMars + add;

        if (GetCurrentRank().Index >= Library.Length - 1)
            return false; // Already at top
        
        // Only the next rank is checked: from 10 people, adding 5 reaches 15 and returns true.
        int potentialRequirement = Library[GetCurrentRank().Index + 1].Requirement;

        return people >= potentialRequirement;
    }
}
