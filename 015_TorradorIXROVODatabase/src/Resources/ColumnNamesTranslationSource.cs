/*
 * Serves ColumnNames resource strings through an indexer for a culture that can be switched, so
 * the shared Instance can act as a binding source.
 */
using System.Resources;

namespace Torrador.IXROVO.Database.Resources;

using System.ComponentModel;
using System.Text;
using System.Globalization;

public class ColumnNamesTranslationSource : INotifyPropertyChanged
{
    private readonly ResourceManager _resManager = ColumnNames.ResourceManager;
    private CultureInfo _currentCulture;
    public string this[string key] => _resManager.GetString(key, _currentCulture);

    public CultureInfo CurrentCulture
    {
        get => _currentCulture;
        set
        {
            _currentCulture = value;
            // An empty property name signals that all properties changed, the indexer included.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }

    public static ColumnNamesTranslationSource Instance { get; } =
        new ColumnNamesTranslationSource();

    public event PropertyChangedEventHandler PropertyChanged;
}
