namespace DorsaTix.MyModels
{
    /// <summary>
    /// A bindable status entry on ModelBase with six values: a field name, a value, two colours, an
    /// image path and a percentage. Each setter stores its value and then calls OnPropertyChanged
    /// without comparing it to the old value, so assigning an equal value still notifies.
    /// </summary>
    public class Status : ModelBase
    {
        private string _campo;
        private string _valor;
        private string _cor;
        private string _imagePath;
        private string _corTexto;
        private double _percentual;

        public string Campo
        {
            get => _campo;
            set
            {
                _campo = value;
                // Unlike the other setters, Campo passes no name, so the name raised is the one
                // ModelBase's OnPropertyChanged supplies.
                OnPropertyChanged();
            }
        }

        public string Valor
        {
            get => _valor;
            set
            {
                _valor = value;
                // These literal names must match the properties; renaming a property without its
                // literal leaves listeners the old name.
                OnPropertyChanged("Valor");
            }
        }

        public string Cor
        {
            get => _cor;
            set
            {
                _cor = value;
                OnPropertyChanged("Cor");
            }
        }

        public string ImagePath
        {
            get => _imagePath;
            set
            {
                _imagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public string CorTexto
        {
            get => _corTexto;
            set
            {
                _corTexto = value;
                OnPropertyChanged("CorTexto");
            }
        }
        public double Percentual
        {
            get => _percentual;
            set
            {
                _percentual = value;
                OnPropertyChanged("Percentual");
            }
        }
    }
}
