/*
 * Holds one visual effect for drawing: a texture at a position with scale and rotation, a text
 * string with a color, or a texture filling a rectangle rotated about its middle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Zombies
{
    class Effect
    {
        public Vector2 position;
        public Vector2 center;
        public float scale;
        public float rotation;
        public Texture2D img;
        public int age;
        public int ageTimer;
        public Rectangle location;
        public string text;
        /// <summary>
        /// White unless the text constructor supplies a color.
        /// </summary>
        public Color color = Color.White;

        public Effect(Texture2D i,Vector2 pos,float rot,float sca)
        {
            this.img = i;
            this.position = pos;
            this.rotation = rot;
            this.scale = sca;
        }

        public Effect(Vector2 pos, string t,Color c)
        {
            this.position = pos;
            this.text = t;
            this.color = c;
        }

        public Effect(Texture2D i, Rectangle loc, float rot)
        {
            this.img = i;
            this.location = loc;
            this.rotation = rot;
            // Center is half the rectangle's size in integer division, so 33 by 20 gives (16, 10);
            // move(Rectangle) recomputes it.
            this.center = new Vector2(location.Width / 2, location.Height / 2);
        }

        /// <summary>
        /// Only this constructor sets age; nothing in this class assigns ageTimer, so it stays 0.
        /// </summary>
        public Effect(Texture2D i, Rectangle loc, float rot, int a)
        {
            this.img = i;
            this.location = loc;
            this.rotation = rot;
            this.age = a;
            this.center = new Vector2(location.Width / 2, location.Height / 2);
        }

        public void changeScale(float s)
        {
            this.scale = s;
        }

        public void move(Vector2 newPos)
        {
            this.position = newPos;
        }

        public void move(Rectangle newLoc)
        {
            this.location = newLoc;
            this.center = new Vector2(location.Width / 2, location.Height / 2);
        }
    }
}
