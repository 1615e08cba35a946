// Stand-in for the skinned-model sample library: what a skinned model's Tag carries.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace SkinnedModel
{
    /// <summary>
    /// The skeleton and animations of a skinned model: its clips by name, each bone's bind pose
    /// (relative to its parent), the inverse of each bone's absolute bind pose, and each bone's
    /// parent index (-1 for the root). Bones are ordered so that a parent comes before its
    /// children.
    /// </summary>
    public class SkinningData
    {
        public SkinningData(Dictionary<string, AnimationClip> animationClips, List<Matrix> bindPose,
            List<Matrix> inverseBindPose, List<int> skeletonHierarchy)
        {
            AnimationClips = animationClips;
            BindPose = bindPose;
            InverseBindPose = inverseBindPose;
            SkeletonHierarchy = skeletonHierarchy;
        }

        private SkinningData()
        {
        }

        [ContentSerializer]
        public Dictionary<string, AnimationClip> AnimationClips { get; private set; }

        [ContentSerializer]
        public List<Matrix> BindPose { get; private set; }

        [ContentSerializer]
        public List<Matrix> InverseBindPose { get; private set; }

        [ContentSerializer]
        public List<int> SkeletonHierarchy { get; private set; }
    }
}
