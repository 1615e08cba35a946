/*
 * Holds the shared state of a placed, skinned entity: transform values, health, animation flags
 * and a fire flag. The model must be assigned before LoadAnimations, which reads skinning data
 * from the model's Tag and fills the run, idle, attack, bite and die clips by trying several
 * clip-name sets in turn. Update builds a world matrix from the rotations, scale and position and
 * advances the animation player with it. While the entity burns, Update also emits one fire
 * particle per accumulated second. UpdateDeathAnimations advances the player for a limited number
 * of calls. DrawGameEntity renders through BasicEffect with bone transforms, or through a
 * SkinnedEffect when an animation player exists.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;

using ZombieLibrary;
using Zombies.Game.Particle3D;


namespace Zombies
{
    /// <summary>
    /// A BaseGameEntity defines the behaviours and attributes of an AI agent.
    /// Often the agent exists as part of a larger team, and so the AIManager
    /// can be used to define a team behaviour and attribute set that each base
    /// entity can inherit from.
    /// Therefore, BaseGameEntity is used as a building block for more complex agents.
    /// </summary>
    public class BaseGameEntity
    {
        //Base properties that all derived classes will need.
        private int ID;


        //Model settings
        private Vector3 position;
        private float scale;
        /// <summary>
        /// Held in degrees, because every matrix built here passes it through MathHelper.ToRadians
        /// first.
        /// </summary>
        private float yRotation;
        private float zRotation;
        /// <summary>
        /// Unlike yRotation, this goes straight into CreateRotationX in Update, so it holds
        /// radians; DrawGameEntity does not use it.
        /// </summary>
        public float xRotation;

        private Model model;

        /// <summary>
        /// Radians, applied about the Y axis.
        /// </summary>
        private float heading;

        private BoundingSphere boundingSphere;

        /// <summary>
        /// Reallocated and refilled on every draw to match the model's bone count.
        /// </summary>
        private Matrix[] modelTransformations;

        //Animation variabels
        private AnimationPlayer animationPlayer;
        /// <summary>
        /// These stay null when the model has no skinning data or no name set matches; a clip that
        /// the matched set does not name keeps its previous value.
        /// </summary>
        public AnimationClip runClip = null;
        public AnimationClip idleClip = null;
        public AnimationClip attackClip = null;
        public AnimationClip biteClip = null;
        public AnimationClip dieClip = null;

        //Particle Variables
        private bool onFire;
        /// <summary>
        /// Seconds since the last fire particle; it is reset only after a particle is emitted, so
        /// time left over when burning stops still counts when it resumes.
        /// </summary>
        private float fireTimer;

        //Animation Variables
        private bool idle = true;
        private bool running;
        private bool attacking;
        private bool bitting;

        //Health
        private int health;

        /// <summary>
        /// Counts UpdateDeathAnimations calls and starts at 0 in the constructor.
        /// </summary>
        public int deathAnimationCount;

        //Initilises a new instance of BaseGameEntity with all the needed particulars.
        public BaseGameEntity(int ID, Vector3 position, float scale, float rotation)
        {
            this.ID = ID;
            this.position = position;
            this.scale = scale;
            this.yRotation = rotation;
            heading = 0;
            zRotation = 0;

            onFire = false;
            deathAnimationCount = 0;
        }

        //Loads animations from AnimationPlayer.
        public void LoadAnimations()
        {
            
            // Model must be assigned before this call, since its Tag is read here.
            SkinningData skinningData = model.Tag as SkinningData;

            // Without skinning data, animationPlayer stays null, so Update skips animation and
            // DrawGameEntity takes the BasicEffect path.
            if (skinningData == null)
            {
                return;
            }

            animationPlayer = new AnimationPlayer(skinningData);
            
            //Loads official bob animations
            try
            {
                // A missing key makes the dictionary indexer throw KeyNotFoundException, which
                // moves to the next name set; clips assigned before the failing lookup remain
                // until that set overwrites them.
                runClip = skinningData.AnimationClips["Run"];
                idleClip = skinningData.AnimationClips["Idle"];
                attackClip = skinningData.AnimationClips["Shoot"];
                // Only this first set starts on the idle clip; the later sets start on the run
                // clip.
                animationPlayer.StartClip(idleClip);
            }
            catch (KeyNotFoundException) {
                try
                {
                    runClip = skinningData.AnimationClips["Run"];
                    idleClip = skinningData.AnimationClips["Idle"];
                    biteClip = skinningData.AnimationClips["Bite"];
                    dieClip = skinningData.AnimationClips["Die"];
                    animationPlayer.StartClip(runClip);
                }
                catch (KeyNotFoundException) {
                    //xbox bob
                    try
                    {
                        runClip = skinningData.AnimationClips["Run"];
                        idleClip = skinningData.AnimationClips["Idle"];
                        // In this set the clip named "Attack" becomes biteClip.
                        biteClip = skinningData.AnimationClips["Attack"];
                        dieClip = skinningData.AnimationClips["Die"];
                        animationPlayer.StartClip(runClip);
                    }
                    catch (KeyNotFoundException) {
                        //Grunt Wife Ladies
                        try
                        {
                            // This set uses "Walk" as the run clip; if it also fails, the player
                            // exists but no clip is started.
                            runClip = skinningData.AnimationClips["Walk"];
                            idleClip = skinningData.AnimationClips["Idle"];
                            biteClip = skinningData.AnimationClips["Attack"];
                            dieClip = skinningData.AnimationClips["Die"];
                            animationPlayer.StartClip(runClip);
                        }
                        catch (KeyNotFoundException) {
                            //No animations in model
                        } 
                    }
                }
                
            }
        }

        //Get and Set attributes
        public int Identifier
        {
            get { return ID; }
        }
        public BoundingSphere BoundingSphere
        {
            get { return boundingSphere; }
            set { boundingSphere = value; }
        }
        public float Heading
        {
            get { return heading; }
            set { heading = value; }
        }
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        public float Rotation
        {
            get { return yRotation; }
            set { yRotation = value; }
        }
        public Model Model
        {
            get { return model; }
            set { model = value; }
        }
        public bool OnFire
        {
            get { return onFire; }
            set { onFire = value; }
        }

        public int Health
        {
            get { return health; }
            set { health = value; }
        }

        public float ZRotation
        {
            get { return zRotation; }
            set { zRotation = value; }
        }
        public bool Running
        {
            get { return running; }
            set { running = value; }
        }
        public bool Idle
        {
            get { return idle; }
            set { idle = value; }
        }
        public bool Attacking
        {
            get { return attacking; }
            set { attacking = value; }
        }

        public bool Bitting
        {
            get { return bitting; }
            set { bitting = value; }
        }

        public AnimationPlayer AnimationPlayer
        {
            get { return animationPlayer; }
        }

        /// <summary>
        /// Update this game entity based on a time which passes and particles for material systems (fire).
        /// </summary>
        /// <param name="gameTime">
        /// The game time since the last update call.
        /// </param>
        /// <param name="burningSystem">
        /// Particle system used for fire particles.
        /// </param>
        public void Update(GameTime gameTime, ParticleSystem3D burningSystem)
        {
            // XNA multiplies row vectors, so a vertex is rotated, then scaled, then translated;
            // for example, with scale 2 and position (10,0,5), a vertex at (1,0,0) with no
            // rotation ends at (12,0,5).
            Matrix localMatrix = Matrix.CreateRotationX(MathHelper.ToRadians(yRotation)) * Matrix.CreateRotationX(xRotation) * Matrix.CreateRotationY(heading) * Matrix.CreateRotationZ(zRotation) * Matrix.CreateScale(scale) * Matrix.CreateTranslation(position);

            //Update the player animation if any.
            if (animationPlayer != null)
            {
                // The skinned draw path sets no World matrix, so this matrix passed to the player
                // is the only way the entity's placement reaches the mesh.
                animationPlayer.Update(gameTime.ElapsedGameTime, true, localMatrix);
            }

            //Update fire particles if needed
            if (onFire == true)
            {
                // At 60 updates per second each step adds about 0.0167, so the timer reaches 1.0
                // after roughly 60 updates and a particle appears about once per second.
                fireTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (fireTimer >= 1.0f)
                {
                    Vector3 firePos = position;
                    // The height is fixed at 3.8, whatever the entity's own Y.
                    firePos.Y = 3.8f;
                    // burningSystem must be non-null whenever onFire is true.
                    burningSystem.AddParticle(firePos, Vector3.Up);

                    fireTimer = 0.0f;
                }
            }
        }

        public void UpdateDeathAnimations(GameTime gameTime)
        {
            Matrix localMatrix = Matrix.CreateRotationX(MathHelper.ToRadians(yRotation)) * Matrix.CreateRotationX(xRotation) * Matrix.CreateRotationY(heading) * Matrix.CreateRotationZ(zRotation) * Matrix.CreateScale(scale) * Matrix.CreateTranslation(position);
            
            //Update the player animation if any.
            if (deathAnimationCount++ <= 30)
            {
                animationPlayer.Update(gameTime.ElapsedGameTime, true, localMatrix);
            }
            
            
        }

        /// <summary>
        /// Default draw function for a game entity, this will need to be augmented for derived classes.
        /// </summary>
        /// <param name="camera">
        /// Camera providing the view and projection.
        /// </param>
        public void DrawGameEntity(ref Camera camera)
        {        
            //The global and local transformations for each game entity part.
            modelTransformations = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(modelTransformations);
            // This matrix leaves out xRotation and applies the Z rotation before heading, unlike
            // the matrix built in Update.
            Matrix localMatrix = Matrix.CreateRotationX(MathHelper.ToRadians(yRotation)) * Matrix.CreateRotationZ(zRotation) * Matrix.CreateRotationY(heading) * Matrix.CreateScale(scale) * Matrix.CreateTranslation(position);

            bool hasAnimation = false;
            Matrix[] boneTransforms = null;
            if (animationPlayer != null)
            {
                // These are the skin matrices computed by the player's most recent Update.
                boneTransforms = animationPlayer.GetSkinTransforms();
                hasAnimation = true;
            }

            //Render the model mesh.
            if (hasAnimation == false)
            {
                model.CopyAbsoluteBoneTransformsTo(modelTransformations);
                //Loop through the different meshes for the model
                foreach (ModelMesh thisMesh in model.Meshes)
                {
                    //Loop through the basic effects for the model
                    foreach (BasicEffect thisEffect in thisMesh.Effects)
                    {
                        // The foreach casts each effect to BasicEffect, so this branch needs every
                        // mesh effect to be one.
                        thisEffect.EnableDefaultLighting();
                        thisEffect.PreferPerPixelLighting = true;
                        // The bone's absolute transform places the mesh within the model;
                        // multiplying by localMatrix then places the model in the world.
                        thisEffect.World = modelTransformations[thisMesh.ParentBone.Index] * localMatrix;
                        thisEffect.Projection = camera.Projection;
                        thisEffect.View = camera.View;
                    }

                    thisMesh.Draw();
                }
            }
            else if (hasAnimation == true)
            {
                foreach (ModelMesh thisMesh in model.Meshes)
                {
                    foreach (Effect meshEffect in thisMesh.Effects)
                    {
                        // Each effect must be a SkinnedEffect, which takes Bones as a parameter
                        // and View and Projection as properties.
                        meshEffect.Parameters["Bones"].SetValue(boneTransforms);
                        ((SkinnedEffect)meshEffect).View = camera.View;
                        ((SkinnedEffect)meshEffect).Projection = camera.Projection;
                    }

                    thisMesh.Draw();
                }
            }

        }

    }
}
