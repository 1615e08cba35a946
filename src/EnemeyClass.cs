/*
 * Models an enemy that drifts along Y while alive, plus a death sprite that is placed over it,
 * then fades and rises after it dies. Call LoadContent and LoadDeathSprite before ShowDeathSprite,
 * since both textures' sizes are read there. Then call UpdateDeathSprite once per frame until
 * drawDeathSprite turns false again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class EnemeyClass : GameObject
    {

        /// <summary>
        /// Keeps the constructor's speed of 65 so Restorespeed can undo the 1000 that SpeedMove
        /// sets.
        /// </summary>
        private float startingSpeedRef;

        private Vector2 deathSpriteVect;

        private byte deathSpriteColorAlpha;

        public Texture2D deathSprite;
        public Rectangle deathSpriteRect;
        public bool drawDeathSprite;
        
        public Color deathSpriteTint;

      
        public EnemeyClass() : base()
        {
            Speed = 65;
            startingSpeedRef = Speed;
            drawDeathSprite = false;

        }

        public void LoadDeathSprite(ContentManager theContentManager, string theAssetName)
        {

            deathSprite = theContentManager.Load<Texture2D>(theAssetName);
            deathSpriteRect = new Rectangle(0, 0, deathSprite.Width, deathSprite.Height);
        }


        /// <summary>
        /// Shifts the position by the given offsets directly, not scaled by time, and refreshes
        /// SpriteRect; Speed stays at 1000 until Restorespeed is called.
        /// </summary>
        public void SpeedMove(float X, float Y)
        {

            Speed = 1000;
            Position.X += X;
            Position.Y += Y;

            Update();
        }

        public void Restorespeed()
        {
            Speed = startingSpeedRef;
        }


        public void MoveEnemy(GameTime theGameTime)
        {
            if (isAlive)
            {
                // Speed is in units per second, so at 65 and a 1/60 s frame Y grows by about 1.08.
                Position.Y += Speed * (float)theGameTime.ElapsedGameTime.TotalSeconds;

            }
        }


        public void ShowDeathSprite()
        {

            if (!this.drawDeathSprite)
            {

                deathSpriteColorAlpha = 255;

                drawDeathSprite = true;

                // Integer halves center the death sprite on the enemy: X=100, enemy width 40,
                // death width 20 gives 100+20-10=110.
                deathSpriteVect.X = ((this.Position.X + (this.SpriteTexture.Width / 2)) - (this.deathSprite.Width / 2));
                deathSpriteVect.Y = ((this.Position.Y + (this.SpriteTexture.Height / 2)) - (this.deathSprite.Height / 2));

                deathSpriteRect = new Rectangle((int)deathSpriteVect.X, (int)deathSpriteVect.Y, deathSprite.Width, deathSprite.Height);
            }

        }





        public void UpdateDeathSprite()
        {

            if (drawDeathSprite)
            {

                // From 255, the 127th call leaves 1, which is below 2 and ends the effect.
                deathSpriteColorAlpha -= 2;

                deathSpriteTint = new Color((byte)255, (byte)255, (byte)255, deathSpriteColorAlpha);

                deathSpriteRect = new Rectangle((int)deathSpriteVect.X, (int)deathSpriteVect.Y, deathSprite.Width, deathSprite.Height);

                deathSpriteVect.Y -= 0.3f;


                if (deathSpriteColorAlpha < 2)
                {
                    drawDeathSprite = false;
                    deathSpriteColorAlpha = 255;

                }

            }

        }



        /// <summary>
        /// Parks the enemy at (-50,-100) and refreshes SpriteRect so the rectangle follows the new
        /// position.
        /// </summary>
        public void RemoveEnemy()
        {

            this.isAlive = false;
            setPosition(-50, -100);
            Update();
        }





    }
}
