/*
 * Builds the Shell from its XAML, then registers AboutPage so Shell navigation can reach it by the
 * route name "AboutPage".
 */
namespace LocoMark
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
            Routing.RegisterRoute("AboutPage", typeof(AboutPage));
        }
    }
}
