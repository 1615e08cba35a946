// Stand-in for the skinned-model sample library: plays a clip of a SkinningData.
using System;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    /// <summary>
    /// Plays one clip at a time, looping it, and gives the skin matrices that place each vertex:
    /// the inverse bind pose, then the bone's posed transform, then the root transform.
    /// </summary>
    public class AnimationPlayer
    {
        SkinningData skinningData;
        AnimationClip currentClip;
        TimeSpan currentTime;
        int nextKeyframe;

        Matrix[] boneTransforms;
        Matrix[] worldTransforms;
        Matrix[] skinTransforms;

        public AnimationPlayer(SkinningData skinningData)
        {
            this.skinningData = skinningData;
            int bones = skinningData.BindPose.Count;
            boneTransforms = new Matrix[bones];
            worldTransforms = new Matrix[bones];
            skinTransforms = new Matrix[bones];
            skinningData.BindPose.CopyTo(boneTransforms);
            UpdateWorldTransforms(Matrix.Identity);
            UpdateSkinTransforms();
        }

        /// <summary>
        /// Starts the clip from its beginning, in the bind pose.
        /// </summary>
        public void StartClip(AnimationClip clip)
        {
            if (clip == null)
                throw new ArgumentNullException("clip");
            currentClip = clip;
            currentTime = TimeSpan.Zero;
            nextKeyframe = 0;
            skinningData.BindPose.CopyTo(boneTransforms);
        }

        /// <summary>
        /// Moves the clip on by time (or to time, when relativeToCurrentTime is false), looping
        /// past its end, and poses the skeleton under rootTransform.
        /// </summary>
        public void Update(TimeSpan time, bool relativeToCurrentTime, Matrix rootTransform)
        {
            if (currentClip != null)
                UpdateBoneTransforms(relativeToCurrentTime ? currentTime + time : time);
            UpdateWorldTransforms(rootTransform);
            UpdateSkinTransforms();
        }

        void UpdateBoneTransforms(TimeSpan time)
        {
            TimeSpan duration = currentClip.Duration;
            if (duration > TimeSpan.Zero)
            {
                while (time >= duration)
                    time -= duration;
            }
            else
            {
                time = TimeSpan.Zero;
            }
            if (time < TimeSpan.Zero)
                throw new ArgumentOutOfRangeException("time");

            // Going back in time replays the clip from its start.
            if (time < currentTime)
            {
                nextKeyframe = 0;
                skinningData.BindPose.CopyTo(boneTransforms);
            }
            currentTime = time;

            var keyframes = currentClip.Keyframes;
            while (nextKeyframe < keyframes.Count && keyframes[nextKeyframe].Time <= currentTime)
            {
                Keyframe keyframe = keyframes[nextKeyframe++];
                boneTransforms[keyframe.Bone] = keyframe.Transform;
            }
        }

        void UpdateWorldTransforms(Matrix rootTransform)
        {
            worldTransforms[0] = boneTransforms[0] * rootTransform;
            for (int bone = 1; bone < worldTransforms.Length; bone++)
                worldTransforms[bone] = boneTransforms[bone] * worldTransforms[skinningData.SkeletonHierarchy[bone]];
        }

        void UpdateSkinTransforms()
        {
            for (int bone = 0; bone < skinTransforms.Length; bone++)
                skinTransforms[bone] = skinningData.InverseBindPose[bone] * worldTransforms[bone];
        }

        public Matrix[] GetSkinTransforms()
        {
            return skinTransforms;
        }
    }
}
