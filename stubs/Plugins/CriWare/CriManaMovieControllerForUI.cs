// Stand-in for CRI Mana's uGUI movie component (CriManaMovieControllerForUI): holds the movie player;
// nothing is drawn.
using CriMana;
using UnityEngine;

public class CriManaMovieControllerForUI : MonoBehaviour
{
    private Player _player;

    public Player player
    {
        get
        {
            if (_player == null)
            {
                _player = new Player();
            }
            return _player;
        }
    }

    public void Stop()
    {
        player.Stop();
    }
}
