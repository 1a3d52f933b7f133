// Stand-in for Game Center (GameCenterExample, the achievement reporter): keeps each achievement's last reported percent.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterExample : MonoBehaviour
{
    public readonly Dictionary<int, float> ChengJiu = new Dictionary<int, float>();

    public void SubmitAchievements02(float percent) { ChengJiu[2] = percent; }
    public void SubmitAchievements05(float percent) { ChengJiu[5] = percent; }
    public void SubmitAchievements06(float percent) { ChengJiu[6] = percent; }
    public void SubmitAchievements07(float percent) { ChengJiu[7] = percent; }
    public void SubmitAchievements08(float percent) { ChengJiu[8] = percent; }
    public void SubmitAchievements09(float percent) { ChengJiu[9] = percent; }
    public void SubmitAchievements10(float percent) { ChengJiu[10] = percent; }
}
