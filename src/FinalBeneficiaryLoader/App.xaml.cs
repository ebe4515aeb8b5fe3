using System.Windows;

namespace FinalBeneficiaryLoader
{
    /// <summary>
    /// Lógica de interacción para App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
