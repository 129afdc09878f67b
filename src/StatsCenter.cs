/*
 * Static team scores, per round and overall, plus the game-over flag, all set by GameMind.
 */
using UnityEngine;

public class StatsCenter {
     public static int usOverallScore;
     public static int themOverallScore;
     public static int usRoundScore;
     public static int themRoundScore;
     public static bool gameOver;
}
