/*
 * Tracks which point thresholds a level's score has passed and reports each newly won star to a
 * single listener. Normal levels use three stars with their own thresholds, and each one won
 * reports 1. Boss levels use one boss marker at the three-star threshold, and winning it reports
 * 3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StarsOnBar : MonoBehaviour
{
    public List<Star> stars;
    public BossStars bossStars;

    bool bossLevel = false;
    Action<int> onStarWinned;

    public int WinnedStars
    {
        get
        {
            if (bossLevel)
            {
                return bossStars.WinnedStars;
            }
            else
            {
                int winnedStars = 0;
                foreach (var star in stars)
                {
                    if (star.Winned)
                    {
                        winnedStars++;
                    }
                }
                return winnedStars;
            }
        }
    }

    /// <summary>
    /// Each star gets its own threshold plus the three-star total as its second value, so the stars
    /// list needs at least three entries.
    /// </summary>
    public void Configure(int oneStarPoints, int twoStarPoints, int threeStarPoints, bool bossLevel)
    {
        this.bossLevel = bossLevel;
        if (bossLevel)
        {
            bossStars.Configure(threeStarPoints, threeStarPoints);
        }
        else
        {
            stars[0].Configure(oneStarPoints, threeStarPoints);
            stars[1].Configure(twoStarPoints, threeStarPoints);
            stars[2].Configure(threeStarPoints, threeStarPoints);
        }
    }

    public void OnNewPoints(int points)
    {
        CheckIfSomeStarWasWinned(points);
    }

    void CheckIfSomeStarWasWinned(int points)
    {
        if (bossLevel)
        {
            CheckIfSomeStarWasWinnedBoss(points);
        }
        else {
            CheckIfSomeStarWasWinnedNormal(points);
        }
    }

    void CheckIfSomeStarWasWinnedNormal(int points)
    {
        foreach (var star in stars)
        {
            // One call can win several stars: with thresholds of 100, 200 and 300, a jump to 250
            // wins the first two and calls the listener twice, and a star already won never fires
            // again.
            if (points >= star.PointsObjective && !star.Winned)
            {
                star.Win();
                // AddListener must run before any star is won, because the callback is invoked
                // without a null check.
                onStarWinned(1);
            }
        }
    }

    void CheckIfSomeStarWasWinnedBoss(int points)
    {
        if (points >= bossStars.PointsObjective && !bossStars.Winned)
        {
            bossStars.Win();
            onStarWinned(3);
        }
    }

    public void AddListener(Action<int> onStarWinned)
    {
        // Replaces any earlier listener, since only one is kept.
        this.onStarWinned = onStarWinned;
    }
}
