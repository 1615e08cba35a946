using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Zombies
{
    class Camera2d
    {
        static Vector2 center = new Vector2(Game1.room.Width/2, Game1.room.Height/2);
        //l'origine è l'angolo in alto a sinistra del mio campo visivo [ovvero la camara]
        //ci inizializziamo in modo che il campo visivo è sempre al centro dell'area di gioco
        public static Vector2 origine = new Vector2(-(Game1.room.Width / 2), -(Game1.room.Height / 2));
        public static Matrix matrice;                   //matrice di traslazione che focalizza l'area visibile
        static float speed = 10.0f;


        //metodo per centrare la camera sulla posizione del giocatore
        public static void moveCamera(Vector2 playerPosition)
        {
            origine = playerPosition - center;
            matrice = Matrix.CreateTranslation(-origine.X,-origine.Y, 0);
            
        }
        
        //metodo per muovere la camera tramite keyboard
        public static void moveCameraWasd()
        {
            if (Choose.keyboard.IsKeyDown(Keys.W))
            {
                origine.Y -= speed;
            }
            if (Choose.keyboard.IsKeyDown(Keys.S))
            {
                origine.Y += speed;
            }
            if (Choose.keyboard.IsKeyDown(Keys.A))
            {
                origine.X -= speed;
            } 
             if (Choose.keyboard.IsKeyDown(Keys.D))
            {
                origine.X += speed;
            }
            matrice = Matrix.CreateTranslation(-origine.X, -origine.Y, 0);
        }
    }
}
