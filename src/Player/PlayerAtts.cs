/*
 * Tracks the player's health and raises onPlayerDead when damage first brings it to zero or below.
 * For example, 100 damage takes 100 to 0 and raises the event. Once health is at or below zero,
 * further damage is ignored, even if no handler was subscribed.
 */
using UnityEngine;

namespace Player
{
    public class PlayerAtts : MonoBehaviour
    {
        public delegate void DeadEventHandler();
        public event DeadEventHandler onPlayerDead;

        public float health = 100;

        /// <summary>
        /// Raises onPlayerDead once, when health reaches 0.
        /// </summary>
        public void ApplyDamage(float damage)
        {
            if (health <= 0)
            {
                return;
            }
            health -= damage;
            if (health <= 0 && onPlayerDead != null)
            {
                onPlayerDead();
            }
        }
    }
}
