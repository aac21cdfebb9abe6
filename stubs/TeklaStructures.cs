// Stand-in for the host's Open API (Tekla.Structures): the host's main window. The host is a CAD
// program and is not rebuilt; see README.md.
namespace Tekla.Structures
{
    public static class TeklaStructures
    {
        public static readonly MainWindow MainWindow = new MainWindow();
    }

    public class MainWindow
    {
        /// <summary>The stand-in has no window to bring forward.</summary>
        public bool Activate() {
            return false;
        }
    }
}
