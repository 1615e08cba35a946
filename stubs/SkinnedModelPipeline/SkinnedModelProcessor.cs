// Stand-in for the skinned-model sample's content processor.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using SkinnedModel;

namespace SkinnedModelPipeline
{
    /// <summary>
    /// Builds a skinned model: reads its skeleton and every named animation into SkinningData,
    /// which it stores in the model's Tag, and gives its meshes SkinnedEffect materials.
    /// </summary>
    [ContentProcessor(DisplayName = "Skinned Model Processor")]
    public class SkinnedModelProcessor : ModelProcessor
    {
        public SkinnedModelProcessor()
        {
            DefaultEffect = MaterialProcessorDefaultEffect.SkinnedEffect;
        }

        /// <summary>
        /// Unlike the XNA sample's processor, this stub neither validates the meshes nor flattens
        /// node transforms before reading the skeleton.
        /// </summary>
        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            BoneContent skeleton = MeshHelper.FindSkeleton(input);
            if (skeleton == null)
                throw new InvalidContentException("Input skeleton not found.");

            IList<BoneContent> bones = MeshHelper.FlattenSkeleton(skeleton);
            if (bones.Count > SkinnedEffect.MaxBones)
                throw new InvalidContentException(string.Format("Skeleton has {0} bones, but the maximum supported is {1}.", bones.Count, SkinnedEffect.MaxBones));

            var bindPose = new List<Matrix>();
            var inverseBindPose = new List<Matrix>();
            var skeletonHierarchy = new List<int>();
            var boneIndices = new Dictionary<string, int>();
            foreach (BoneContent bone in bones)
            {
                boneIndices[bone.Name] = bindPose.Count;
                bindPose.Add(bone.Transform);
                inverseBindPose.Add(Matrix.Invert(bone.AbsoluteTransform));
                skeletonHierarchy.Add(bones.IndexOf(bone.Parent as BoneContent));
            }

            var clips = new Dictionary<string, AnimationClip>();
            // The sample throws when the skeleton has no animations; here an empty set of clips
            // passes.
            foreach (KeyValuePair<string, AnimationContent> animation in skeleton.Animations)
                clips[animation.Key] = ProcessAnimation(animation.Value, boneIndices);

            ModelContent model = base.Process(input, context);
            model.Tag = new SkinningData(clips, bindPose, inverseBindPose, skeletonHierarchy);
            return model;
        }

        static AnimationClip ProcessAnimation(AnimationContent animation, Dictionary<string, int> boneIndices)
        {
            var keyframes = new List<Keyframe>();
            foreach (KeyValuePair<string, AnimationChannel> channel in animation.Channels)
            {
                int bone;
                if (!boneIndices.TryGetValue(channel.Key, out bone))
                    throw new InvalidContentException(string.Format("Animation channel {0} names no bone of the skeleton.", channel.Key));
                foreach (AnimationKeyframe keyframe in channel.Value)
                    keyframes.Add(new Keyframe(bone, keyframe.Time, keyframe.Transform));
            }
            keyframes.Sort((a, b) => a.Time.CompareTo(b.Time));
            // A clip with zero duration or no keyframes passes here, where the sample throws for
            // each.
            return new AnimationClip(animation.Duration, keyframes);
        }
    }
}
