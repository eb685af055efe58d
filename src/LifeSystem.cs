/*
 * Holds a life count for each of two players. Reset sets both to 10, addLife adds a signed amount
 * to the side picked by the flag, and the getters read the counts.
 */
using UnityEngine;

public class LifeSystem {

    private int _livesPlayerOne, _livesPlayerTwo;

    /// <summary>
    /// Until Reset is called, both counts hold the int default of 0.
    /// </summary>
    public void Reset()
    {
        _livesPlayerOne = _livesPlayerTwo = 10;
    }

    public void addLife(int life, bool isPlayerOne)
    {
        if (isPlayerOne)
            _livesPlayerOne += life;
        else
            _livesPlayerTwo += life;
    }
    
    public int getLivesPlayerOne()
    {
        return _livesPlayerOne;
    }

    public int getLivesPlayerTwo()
    {
        return _livesPlayerTwo;
    }
}
