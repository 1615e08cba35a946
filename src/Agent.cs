/*
 * Provides the base for enemies that hunt a player. It holds the target player, a pathing helper,
 * an AI state and spawn bookkeeping, and it applies fire damage over time. Agents start dead.
 * Portal.Update counts SpawnCounter up and revives them with full health in the Chase state. Die
 * is reached here when fire drains health to zero; it marks the agent dead again, plays the death
 * clip and sound, and adds one to the game manager's kill count.
 */
using System;
using Zombies.Game.PlayerEntity;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Zombies.Game;
using Zombies.Game.AI;

namespace Zombies
{
    abstract class Agent : MovingEntity
    {
        AgentPathing pathSystem;
        Player prey;
        AgentState state;
        bool isAlive;
        int fullHealth;
        GameManager game;
        int spawnCounter;
        string type;
        int onFireCounter;

        public Agent(int ID, Vector3 position, float scale, float rotation, float speed, Player prey, GameManager game, int health, string type) : base(ID, position, scale, rotation, speed)
        {
            this.pathSystem = new AgentPathing(game);
            this.prey = prey;
            // Agents are created dead and join play only when something sets Alive, as
            // Portal.Update does once its spawn delay has passed.
            this.isAlive = false;
            this.fullHealth = health;
            this.game = game;
            this.type = type;
            onFireCounter = 0;
            // Portal.Update raises this by one per call and respawns the agent when the count
            // reaches its threshold, then resets it to 0.
            this.spawnCounter = 0;
        }

        public virtual void Update()
        {
            if (this.OnFire)
            {
                onFireCounter++;
                // Fire damage is paced by Update calls, not by time. Every 30th call while burning
                // takes 10 health, so an agent burning from 100 health dies after 300 calls.
                if (onFireCounter >= 30)
                {
                    Health -= 10;
                    onFireCounter = 0;
                }

                // This is checked only while burning. Die clears OnFire, so this path calls Die
                // once per burn.
                if (this.Health <= 0)
                {
                    this.Die();
                }
            }
            this.deathAnimationCount = 0;
        }

        public virtual void Die()
        {
            OnFire = false;
            isAlive = false;
            AnimationPlayer.StartClip(dieClip);
            Running = false;
            Attacking = false;
            game.PlaySquish();
            // Portal.CheckKillCount reads this total to raise the number of active zombies.
            game.Kills += 1;
        }

        public int FullHealth
        {
            get
            {
                return fullHealth;
            }
        }

        public bool Alive
        {
            get
            {
                return isAlive;
            }
            set
            {
                isAlive = value;
            }
        }

        public AgentState State
        {

            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        public MovingEntity Prey
        {
            get
            {
                return prey;
            }
        }

        public AgentPathing PathSystem
        {
            get
            {
                return pathSystem;
            }
        }

        public GameManager GameManager
        {
            get
            {
                return game;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
        }

        public int SpawnCounter
        {
            get
            {
                return spawnCounter;
            }
            set
            {
                spawnCounter = value;
            }
        }
    }
}
