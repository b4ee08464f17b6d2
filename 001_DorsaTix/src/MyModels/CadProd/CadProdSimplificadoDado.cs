/*
 * Bindable record in which every property except id stores its value and then raises
 * PropertyChanged through ModelBase with the property's own name, so a bound view refreshes.
 * Setters do not compare old and new values, so assigning the same value still raises the event.
 * Related data comes as id and description pairs (Forn, Dept, Fab, Marca, Modelo, Cor, Tam), and
 * values and margins are stored independently, with no calculation between them.
 */
namespace DorsaTix.MyModels.CadProd
{
    public class CadProdSimplificadoDado : ModelBase
    {
        /// <summary>
        /// Backing fields for the notifying properties below; writing a field directly skips the
        /// event, so code in this class that needs the view to refresh must assign through the
        /// property.
        /// </summary>
        private string _codigo;
        private string _descricao;
        private string _codigoEAN;
        private string _codigoForn;
        private string _descricaoForn;
        private int _idForn;
        private string _nomeForn;
        private decimal _valorCusto;
        private decimal _margemVenda;
        private decimal _valorVenda;
        private decimal _margemAtacado;
        private decimal _valorAtacado;
        private string _codNCM;
        private string _descDept;
        private int _idDept;
        private string _descFab;
        private int _idFab;
        private string _descMarcas;
        private int _idMarca;
        private string _descModelo;
        private int _idModelo;
        private string _descCor;
        private int _idCor;
        private string _descTam;
        private int _idTam;

        /// <summary>
        /// id is a plain auto-property, so changing it raises no PropertyChanged and a bound view
        /// keeps the old value until it reads again.
        /// </summary>
        public int id { get; set; }

        public string codigo
        {
            get => _codigo;
            // Store first, then notify, so a handler that reads codigo during the event already
            // sees the new value; every setter below keeps this order.
            set
            {
                _codigo = value;
                OnPropertyChanged("codigo");
            }
        }

        public string descricao
        {
            get => _descricao;
            set
            {
                _descricao = value;
                OnPropertyChanged("descricao");
            }
        }

        public string codigoEAN
        {
            get => _codigoEAN;
            set
            {
                _codigoEAN = value;
                OnPropertyChanged("codigoEAN");
            }
        }

        /// <summary>
        /// The Forn data is split over codigoForn, descricaoForn, idForn and nomeForn; each is set
        /// on its own, so updating idForn leaves the three text fields unchanged.
        /// </summary>
        public string codigoForn
        {
            get => _codigoForn;
            set
            {
                _codigoForn = value;
                OnPropertyChanged("codigoForn");
            }
        }

        public string descricaoForn
        {
            get => _descricaoForn;
            set
            {
                _descricaoForn = value;
                OnPropertyChanged("descricaoForn");
            }
        }
        public int idForn
        {
            get => _idForn;
            set
            {
                _idForn = value;
                OnPropertyChanged("idForn");
            }
        }
        public string nomeForn
        {
            get => _nomeForn;
            set
            {
                _nomeForn = value;
                OnPropertyChanged("nomeForn");
            }
        }

        /// <summary>
        /// valorCusto, margemVenda, valorVenda, margemAtacado and valorAtacado are independent:
        /// setting valorCusto to 10 and margemVenda to 50 leaves valorVenda at whatever it held,
        /// because no setter derives one from another.
        /// </summary>
        public decimal valorCusto
        {
            get => _valorCusto;
            set
            {
                _valorCusto = value;
                OnPropertyChanged("valorCusto");
            }
        }

        public decimal margemVenda
        {
            get => _margemVenda;
            set
            {
                _margemVenda = value;
                OnPropertyChanged("margemVenda");
            }
        }

        public decimal valorVenda
        {
            get => _valorVenda;
            set
            {
                _valorVenda = value;
                OnPropertyChanged("valorVenda");
            }
        }

        public decimal margemAtacado
        {
            get => _margemAtacado;
            set
            {
                _margemAtacado = value;
                OnPropertyChanged("margemAtacado");
            }
        }

        public decimal valorAtacado
        {
            get => _valorAtacado;
            set
            {
                _valorAtacado = value;
                OnPropertyChanged("valorAtacado");
            }
        }

        /// <summary>
        /// codNCM is kept as a string, so it holds the text exactly as assigned, with no length or
        /// digit check.
        /// </summary>
        public string codNCM
        {
            get => _codNCM;
            set
            {
                _codNCM = value;
                OnPropertyChanged("codNCM");
            }
        }
        public string descDept
        {
            get => _descDept;
            set
            {
                _descDept = value;
                OnPropertyChanged("descDept");
            }
        }

        /// <summary>
        /// Each id here sits beside the desc property above it; the two are set separately, so a
        /// caller changing one should assign both.
        /// </summary>
        public int idDept
        {
            get => _idDept;
            set
            {
                _idDept = value;
                OnPropertyChanged("idDept");
            }
        }

        public string descFab
        {
            get => _descFab;
            set
            {
                _descFab = value;
                OnPropertyChanged("descFab");
            }
        }

        public int idFab
        {
            get => _idFab;
            set
            {
                _idFab = value;
                OnPropertyChanged("idFab");
            }
        }


        /// <summary>
        /// The property is descMarca while its backing field is _descMarcas; the event carries
        /// "descMarca", matching the property, so bindings on descMarca refresh.
        /// </summary>
        public string descMarca
        {
            get => _descMarcas;
            set
            {
                _descMarcas = value;
                OnPropertyChanged("descMarca");
            }
        }

        public int idMarca
        {
            get => _idMarca;
            set
            {
                _idMarca = value;
                OnPropertyChanged("idMarca");
            }
        }

        public string descModelo
        {
            get => _descModelo;
            set
            {
                _descModelo = value;
                OnPropertyChanged("descModelo");
            }
        }

        public int idModelo
        {
            get => _idModelo;
            set
            {
                _idModelo = value;
                OnPropertyChanged("idModelo");
            }
        }

        public string descCor
        {
            get => _descCor;
            set
            {
                _descCor = value;
                OnPropertyChanged("descCor");
            }
        }

        public int idCor
        {
            get => _idCor;
            set
            {
                _idCor = value;
                OnPropertyChanged("idCor");
            }
        }

        public string descTam
        {
            get => _descTam;
            set
            {
                _descTam = value;
                OnPropertyChanged("descTam");
            }
        }

        /// <summary>
        /// Like the other setters, idTam notifies even when the new value equals the old one, so a
        /// handler may see repeated events for the same value.
        /// </summary>
        public int idTam
        {
            get => _idTam;
            set
            {
                _idTam = value;
                OnPropertyChanged("idTam");
            }
        }
    }
}
