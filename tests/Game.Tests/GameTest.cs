using UnityEngine;

namespace Game.Tests
{
    /// <summary>Each test starts the game afresh with empty settings kept in memory.</summary>
    public abstract class GameTest
    {
        protected GameTest()
        {
            Debug.echo = false;
            PlayerPrefs.path = null;
            PlayerPrefs.Reload();
            PlayerPrefs.DeleteAll();
        }

        protected static bool Logged(string text) { return Debug.logs.Exists(l => l.Contains(text)); }
    }
}
