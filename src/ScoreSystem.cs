/*
 * Holds a score for each of two players. Reset zeroes both, addScore adds a signed amount to the
 * side picked by the flag, and the getters read the scores.
 */
using UnityEngine;

public class ScoreSystem {

    private int _scorePlayerOne, _scorePlayerTwo;

    public void Reset()
    {
        _scorePlayerOne = _scorePlayerTwo = 0;
    }

    /// <summary>
    /// There is no bound check, so negative amounts can lower a score below zero.
    /// </summary>
    public void addScore(int score, bool isPlayerOne)
    {
        if (isPlayerOne)
            _scorePlayerOne += score;
        else
            _scorePlayerTwo += score;
    }

    public int getScorePlayerOne()
    {
        return _scorePlayerOne;
    }

    public int getScorePlayerTwo()
    {
        return _scorePlayerTwo;
    }

}
