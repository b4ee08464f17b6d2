/*
 * Bindable record holding a list of ItemPreOrcaDado, nullable ids, text fields, counts and totals.
 * Most setters store the value and then raise PropertyChanged through ModelBase with the
 * property's name. Totals are held independently: nothing here derives tot from subTot, desconto,
 * acrescimo or the items.
 */
using System;
using System.Collections.Generic;

namespace DorsaTix.MyModels.PreVendaOrcamento
{
    public class PreOrcaDado : ModelBase
    {
        private List<ItemPreOrcaDado> _listaItens;

        private int? _idVend;
        private int? _idCli;
        private int? _idFormaPag;
        private string _referencia;
        private string _obs;
        private int _parcelas;
        private long _id;
        private DateTime _data;

        private decimal _subTot;
        private decimal _tot;
        private decimal _desconto;
        private decimal _acrescimo;
        private decimal _quant;

        private string _usuario;
        private string _idu;
        private int _validadeDias;
        private int _tipo;
        private int _idECF;

        /// <summary>
        /// The list is created here, so a new instance never starts with a null listaItens; the
        /// setter can still replace it with null.
        /// </summary>
        public PreOrcaDado()
        {
            _listaItens = new List<ItemPreOrcaDado>();
        }


        public List<ItemPreOrcaDado> listaItens
        {
            get => _listaItens;
            // Only replacing the whole list raises the event; List<T> raises nothing on Add or
            // Remove, so a view bound to listaItens refreshes only after a new list is assigned.
            set
            {
                _listaItens = value;
                OnPropertyChanged("listaItens");
            }
        }

        /// <summary>
        /// idVend, idCli and idFornmaPag are nullable, so null marks an unset id and stays distinct
        /// from an id of 0.
        /// </summary>
        public int? idVend
        {
            get => _idVend;
            set
            {
                _idVend = value;
                OnPropertyChanged("idVend");
            }
        }

        public int? idCli
        {
            get => _idCli;
            set
            {
                _idCli = value;
                OnPropertyChanged("idCli");
            }
        }

        /// <summary>
        /// The property is idFornmaPag while its backing field is _idFormaPag; the event carries
        /// "idFornmaPag", so bindings must use that spelling.
        /// </summary>
        public int? idFornmaPag
        {
            get => _idFormaPag;
            set
            {
                _idFormaPag = value;
                OnPropertyChanged("idFornmaPag");
            }
        }

        public string referencia
        {
            get => _referencia;
            set
            {
                _referencia = value;
                OnPropertyChanged("referencia");
            }
        }

        public string obs
        {
            get => _obs;
            set
            {
                _obs = value;
                OnPropertyChanged("obs");
            }
        }

        /// <summary>
        /// parcelas is a plain int with no range check, so 0 or negative counts are stored as
        /// given.
        /// </summary>
        public int parcelas
        {
            get => _parcelas;
            set
            {
                _parcelas = value;
                OnPropertyChanged("parcelas");
            }
        }

        public long id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged("id");
            }
        }

        public DateTime data
        {
            get => _data;
            set
            {
                _data = value;
                OnPropertyChanged("data");
            }
        }

        /// <summary>
        /// subTot, tot, desconto, acrescimo and quant are independent: assigning subTot 100 and
        /// desconto 10 leaves tot unchanged until a caller sets it, for example to 90.
        /// </summary>
        public decimal subTot
        {
            get => _subTot;
            set
            {
                _subTot = value;
                OnPropertyChanged("subTot");
            }
        }

        public decimal tot
        {
            get => _tot;
            set
            {
                _tot = value;
                OnPropertyChanged("tot");
            }
        }

        public decimal desconto
        {
            get => _desconto;
            set
            {
                _desconto = value;
                OnPropertyChanged("desconto");
            }
        }

        public decimal acrescimo
        {
            get => _acrescimo;
            set
            {
                _acrescimo = value;
                OnPropertyChanged("acrescimo");
            }
        }

        public decimal quant
        {
            get => _quant;
            set
            {
                _quant = value;
                OnPropertyChanged("quant");
            }
        }
        public string usuario
        {
            get => _usuario;
            set
            {
                _usuario = value;
                OnPropertyChanged("usuario");
            }
        }
        public string idu
        {
            get => _idu;
            set
            {
                _idu = value;
                OnPropertyChanged("idu");
            }
        }
        /// <summary>
        /// validadeDias and tipo are plain ints with no range or value check.
        /// </summary>
        public int validadeDias
        {
            get => _validadeDias;
            set
            {
                _validadeDias = value;
                OnPropertyChanged("validadeDias");
            }
        }
        public int tipo
        {
            get => _tipo;
            set
            {
                _tipo = value;
                OnPropertyChanged("tipo");
            }
        }
        /// <summary>
        /// idECF's setter stores the value without calling OnPropertyChanged, so a bound view does
        /// not refresh on assignment.
        /// </summary>
        public int idECF
        {
            get => _idECF;
            set
            {
                _idECF = value;
            }
        }

    }
}
