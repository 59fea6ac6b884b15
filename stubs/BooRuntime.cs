// Stand-in for the Boo language runtime (Boo.Lang.Runtime), which no registry serves here: the unboxing
// helpers that the game's compiled scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static float UnboxSingle(object value) { return System.Convert.ToSingle(value); }
        public static int UnboxInt32(object value) { return System.Convert.ToInt32(value); }
    }
}
