using UnityEngine;

/// <summary>
/// Hit points of its object. At 0 or less the game is over.
/// </summary>
public class DamageManager : MonoBehaviour
{
    public int HP = 1000;

    public void ApplyDamage(int damage, GameObject killer)
    {
        HP -= damage;
        if (HP <= 0)
        {
            GameManager.GameOver = true;
        }
    }
}
