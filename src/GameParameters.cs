/*
 * Holds game-wide tunable values shared through static properties. The projectile speeds are
 * multiplied by a direction vector in Creature.Fire to give projectile velocity. The stunner range
 * is a plain settable integer. Any change takes effect for every later reader, since all values
 * are static.
 */
namespace Mayhem {
    public static class GameParameters {
        private static int zapSpeed = 3;
        public static int ZapSpeed {
            get { return zapSpeed; }
            set { zapSpeed = value; }
        }
        private static int rocketSpeed = 5;
        public static int RocketSpeed {
            get { return rocketSpeed; }
            set { rocketSpeed = value; }
        }
        private static int plasmaSpeed = 7;
        public static int PlasmaSpeed {
            get { return plasmaSpeed; }
            set { plasmaSpeed = value; }
        }
        private static float bombSpeed = 2;
        public static float BombSpeed {
            get { return bombSpeed; }
            set { bombSpeed = value; }
        }
        private static int heartSpeed = 2;
        public static int HeartSpeed {
            get { return heartSpeed; }
            set { heartSpeed = value; }
        }
        private static int stunnerRange = 5;
        public static int StunnerRange {
            get { return stunnerRange; }
            set { stunnerRange = value; }
        }
    }
}
