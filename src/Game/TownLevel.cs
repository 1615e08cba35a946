/*
 * Builds the fixed scenery for town level 1 as a single shared instance that holds two parallel
 * arrays: LevelArtifact placements and the model asset names at matching indices. Building the
 * instance fills both arrays through Place and its fence-row and tombstone-grid helpers.
 * LoadContent then loads each named model onto its artifact, and RegisterLevel hands each artifact
 * to a LevelGrid. Both later steps walk the whole array, so every one of the ARTIFACT_COUNT slots
 * must be filled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game
{
    class TownLevel
    {
        private const int LEVEL_ID = 1;
        /// <summary>
        /// Must match the slots the placement calls fill: indices 0 through 131 are each set
        /// exactly once, and a larger value would leave null slots that LoadContent would fail on.
        /// </summary>
        private const int ARTIFACT_COUNT = 132;

        private const string SHACK = "Shack";
        private const string FENCE = "fence";
        private const string TOMBSTONE = "tombstone";
        private const string TREE = "tree";
        private const string WALL = "wall";

        private LevelArtifact[] artifacts;
        /// <summary>
        /// modelNames[i] names the model for artifacts[i]; Place is the only code that writes
        /// either array, and it always writes both.
        /// </summary>
        private string[] modelNames;

        private static TownLevel level;

        private TownLevel()
        {
            InitializeLevelArtifacts();
        }
        /// <summary>
        /// The first call creates the instance, which also places every artifact; later calls
        /// return that same instance.
        /// </summary>
        public static TownLevel GetTownLevel()
        {
            if (level == null)
            {
                level = new TownLevel();
                return level;
            }
            else
            {
                return level;
            }
        }

        /// <summary>
        /// Calling this again replaces both arrays with fresh artifacts, so models attached by an
        /// earlier LoadContent are gone until LoadContent runs again.
        /// </summary>
        public void InitializeLevelArtifacts()
        {
            artifacts = new LevelArtifact[ARTIFACT_COUNT];
            modelNames = new string[ARTIFACT_COUNT];

            // Southern edge: shacks and fences
            Place(0, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(9f, 1f, -224f), 0.7f, 0f, 4f), 180.67f);
            // Fills indices 1 to 5 with fences at x = 14, 18, 22, 26 and 30.
            PlaceFences(1, 14f, 5);
            Place(6, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(32.5f, 1f, -226f), 0.7f, 0f, 4f), 180.67f);
            PlaceFences(7, 34f, 5);
            Place(12, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(52.5f, 1f, -226f), 0.7f, 0f, 4f), 180.67f);
            Place(13, FENCE, new LevelArtifact(LEVEL_ID, new Vector3(56.5f, 1.8f, -226f), 2.5f, 0f, 2f));
            Place(14, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(61.5f, 1f, -226f), 0.7f, 0f, 4f), 180.67f);
            Place(15, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(68.5f, 1f, -226f), 0.7f, 0f, 4f), 180.67f);
            Place(16, FENCE, new LevelArtifact(LEVEL_ID, new Vector3(72.5f, 1.8f, -226f), 2.5f, 0f, 2f));
            Place(17, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(76.5f, 1f, -226f), 0.7f, 0f, 4f), 180.67f);

            // First graveyard
            PlaceTombstones(18, 30f, -180f);

            // Trees
            Place(48, TREE, new LevelArtifact(LEVEL_ID, new Vector3(100f, 1.8f, -114f), 2.5f, 0f, 2f), 180.67f);
            Place(49, TREE, new LevelArtifact(LEVEL_ID, new Vector3(115f, 1.8f, -134f), 2.5f, 0f, 2f), 45f);
            Place(50, TREE, new LevelArtifact(LEVEL_ID, new Vector3(92f, 1.8f, -98f), 2.5f, 0f, 2f), 18f);
            Place(51, TREE, new LevelArtifact(LEVEL_ID, new Vector3(128f, 1.8f, -124f), 2.5f, 0f, 2f), 75f);
            Place(52, TREE, new LevelArtifact(LEVEL_ID, new Vector3(120f, 1.8f, -96f), 2.5f, 0f, 1f), 33f);
            Place(53, TREE, new LevelArtifact(LEVEL_ID, new Vector3(90f, 1.8f, -80f), 2.5f, 0f, 1f), 150f);
            Place(54, TREE, new LevelArtifact(LEVEL_ID, new Vector3(21f, 1.8f, -204f), 2.5f, 0f, 2f));
            Place(55, TREE, new LevelArtifact(LEVEL_ID, new Vector3(39f, 1.8f, -211f), 2.5f, 0f, 2f));
            Place(56, TREE, new LevelArtifact(LEVEL_ID, new Vector3(72f, 1.8f, -198f), 2.5f, 0f, 2f));

            // Rest of the southern fence and the shacks at its end
            PlaceFences(57, 80f, 30);
            // Index 87 follows directly after the 30 fences at indices 57 to 86, which run from x
            // = 80 to x = 196.
            Place(87, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(201f, 1.8f, -226f), 0.7f, 0f, 4f), 180.67f);
            Place(88, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(208f, 1.8f, -226f), 0.7f, 0f, 4f));
            Place(89, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(216f, 1.8f, -226f), 0.7f, 0f, 4f));
            Place(90, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(222f, 1.8f, -226f), 0.7f, 0f, 4f), 180.67f);

            // Second graveyard
            PlaceTombstones(91, 145f, -70f);

            // Eastern shack and trees
            Place(121, SHACK, new LevelArtifact(LEVEL_ID, new Vector3(200f, 1.8f, -66f), 0.7f, 0f, 4f), 180.67f);
            Place(122, TREE, new LevelArtifact(LEVEL_ID, new Vector3(201f, 1.8f, -43f), 2.5f, 0f, 2f), 180.67f);
            Place(123, TREE, new LevelArtifact(LEVEL_ID, new Vector3(200f, 1.8f, -21f), 2.5f, 0f, 2f), 18.67f);
            Place(124, TREE, new LevelArtifact(LEVEL_ID, new Vector3(202f, 1.8f, -8f), 2.5f, 0f, 2f), 90f);
            Place(125, TREE, new LevelArtifact(LEVEL_ID, new Vector3(214f, 1.8f, -14f), 2.5f, 0f, 2f), 33.45f);
            Place(126, TREE, new LevelArtifact(LEVEL_ID, new Vector3(211f, 1.8f, -39f), 2.5f, 0f, 2f), 86.7f);
            Place(127, TREE, new LevelArtifact(LEVEL_ID, new Vector3(204f, 1.8f, -57f), 2.5f, 0f, 2f), 44.5f);
            Place(128, TREE, new LevelArtifact(LEVEL_ID, new Vector3(212f, 1.8f, -81f), 2.5f, 0f, 2f));

            // Walls
            Place(129, WALL, new LevelArtifact(LEVEL_ID, new Vector3(120f, 1.8f, -205f), 1f, 0f, 3.5f));
            Place(130, WALL, new LevelArtifact(LEVEL_ID, new Vector3(126f, 1.8f, -205f), 1f, 0f, 3.5f));
            Place(131, WALL, new LevelArtifact(LEVEL_ID, new Vector3(132f, 1.8f, -205f), 1f, 0f, 3.5f));
        }

        private void Place(int index, string modelName, LevelArtifact artifact)
        {
            artifacts[index] = artifact;
            modelNames[index] = modelName;
        }

        /// <summary>
        /// Stores the artifact first, then sets its Heading; calls that use the three-argument
        /// overload leave Heading as the LevelArtifact constructor set it.
        /// </summary>
        private void Place(int index, string modelName, LevelArtifact artifact, float heading)
        {
            Place(index, modelName, artifact);
            artifact.Heading = heading;
        }

        // Fences in a row along z = -226, four units apart
        private void PlaceFences(int firstIndex, float firstX, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Index and x both step with i, so PlaceFences(7, 34f, 5) fills indices 7 to 11 at
                // x = 34 through 50.
                Place(firstIndex + i, FENCE, new LevelArtifact(LEVEL_ID, new Vector3(firstX + 4f * i, 1.8f, -226f), 2.5f, 0f, 2f));
            }
        }

        // Six rows of five tombstones, ten units apart
        private void PlaceTombstones(int firstIndex, float firstX, float firstZ)
        {
            for (int row = 0; row < 6; row++)
            {
                for (int column = 0; column < 5; column++)
                {
                    // Index is row-major: PlaceTombstones(18, 30f, -180f) puts row 2, column 3 at
                    // index 31 and (60, 1.8, -160), and row 5, column 4 at index 47 and (70, 1.8,
                    // -130); each call fills 30 consecutive slots.
                    Place(firstIndex + row * 5 + column, TOMBSTONE, new LevelArtifact(LEVEL_ID, new Vector3(firstX + 10f * column, 1.8f, firstZ + 10f * row), 1f, 0f, 1f));
                }
            }
        }

        public void RegisterLevel(LevelGrid levelGrid)
        {
            foreach (LevelArtifact artifact in artifacts)
            {
                // Hands over every entry in index order, from the first shack through to the
                // walls.
                levelGrid.RegisterGameObject(artifact);
            }
        }

        public void LoadContent(ContentManager content)
        {
            for (int i = 0; i < artifacts.Length; i++)
            {
                // The asset path is built from the stored name, so index 0 loads Models\Shack and
                // index 129 loads Models\wall; the ContentManager returns its cached model when a
                // name repeats.
                artifacts[i].Model = content.Load<Model>("Models\\" + modelNames[i]);
            }
        }

        public LevelArtifact[] Artifacts
        {
            get
            {
                // Returns the internal array itself rather than a copy, so changes callers make to
                // its entries affect this level.
                return artifacts;
            }
        }
    }
}
