// Replacement for the rest of the LibNoise.Unity library, which no registry serves: what Terrace calls.
namespace LibNoise.Unity
{
    public abstract class ModuleBase
    {
        protected ModuleBase[] m_modules;

        protected ModuleBase(int count)
        {
            m_modules = new ModuleBase[count];
        }

        public abstract double GetValue(double x, double y, double z);
    }

    public static class Utils
    {
        public static double InterpolateLinear(double a, double b, double position)
        {
            return (1.0 - position) * a + position * b;
        }
    }
}
