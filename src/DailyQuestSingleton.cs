/*
 * One shared tally of quest progress by id. PushDailyQuest adds count to the stored value, which
 * starts at zero for an unseen id.
 */
using System.Collections.Generic;

public class DailyQuestSingleton
{
	public static DailyQuestSingleton Instance = new DailyQuestSingleton();

	public Dictionary<string, int> Progress = new Dictionary<string, int>();

	public void PushDailyQuest(string id, int count)
	{
		int progress;
		Progress.TryGetValue(id, out progress);
		Progress[id] = progress + count;
	}
}
