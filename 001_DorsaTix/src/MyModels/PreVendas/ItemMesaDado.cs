/*
 * One item placed on a pre-venda through a reference, as listed in MesaDado.lista and checked by
 * UtilPreVenda.ValidarItemMesa, which needs idProdutos above zero and a non-empty referencia. The
 * first twelve properties, from idPreVenda to idu, raise PropertyChanged when set, so bound views
 * follow them. tabelaProd, usuario, idECF and valorUnitProd are stored without notification, so
 * changes to them are not pushed to bindings.
 */
namespace DorsaTix.MyModels.PreVendas
{
    public class ItemMesaDado : ModelBase
    {
       /// <summary>
       /// Typed long, matching DeleteMesa.idPreVenda and MesaDado.idPreVenda; idItensPreVenda is
       /// int both here and in DeleteMesa.
       /// </summary>
       private long  _idPreVenda;
        public long idPreVenda
        {
            get { return _idPreVenda; }
            set
            {
                _idPreVenda = value;
                OnPropertyChanged();
            }
        }

        private decimal _totLiquidoPreVenda;
        /// <summary>
        /// Carries a value for the whole pre-venda on each item; nothing here keeps it in step with
        /// quant or valorUnitProd.
        /// </summary>
        public decimal totLiquidoPreVenda
        {
            get { return _totLiquidoPreVenda; }
            set
            {
                _totLiquidoPreVenda = value;
                OnPropertyChanged();
            }
        }

        private int _idProdutos;
        public int idProdutos
        {
            get { return _idProdutos; }
            set
            {
                _idProdutos = value;
                OnPropertyChanged();
            }
        }

        private decimal _quant;
        /// <summary>
        /// Decimal, so fractional quantities can be held; ValidarItemMesa does not check it.
        /// </summary>
        public decimal quant
        {
            get { return _quant; }
            set
            {
                _quant = value;
                OnPropertyChanged();
            }
        }
        private string _referencia;
        public string referencia
        {
            get { return _referencia; }
            set
            {
                _referencia = value;
                OnPropertyChanged();
            }
        }

        private int _idVend;
        public int idVend
        {
            get { return _idVend; }
            set
            {
                _idVend = value;
                OnPropertyChanged();
            }
        }


        private string _tamanho;
        public string tamanho
        {
            get { return _tamanho; }
            set
            {
                _tamanho = value;
                OnPropertyChanged();
            }
        }

        private string _composicaoStr;
        public string composicaoStr
        {
            get { return _composicaoStr; }
            set
            {
                _composicaoStr = value;
                OnPropertyChanged();
            }
        }

        private string _descricao;
        public string descricao
        {
            get { return _descricao; }
            set
            {
                _descricao = value;
                OnPropertyChanged();
            }
        }

        private int _idItensPreVenda;
        public int idItensPreVenda
        {
            get { return _idItensPreVenda; }
            set
            {
                _idItensPreVenda = value;
                OnPropertyChanged();
            }
        }

        private int _tagImp;
        public int tagImp
        {
            get { return _tagImp; }
            set
            {
                _tagImp = value;
                OnPropertyChanged();
            }
        }

        private string _idu;
        public string idu
        {
            get { return _idu; }
            set
            {
                _idu = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// From here on the setters skip OnPropertyChanged, unlike the properties above.
        /// </summary>
        private string _tabelaProd;
        public string tabelaProd
        {
            get { return _tabelaProd; }
            set
            {
                _tabelaProd = value;
            }
        }

        private string _usuario;
        public string usuario
        {
            get { return _usuario; }
            set
            {
                _usuario = value;
            }
        }


        private int _idECF;
        public int idECF
        {
            get { return _idECF; }
            set
            {
                _idECF = value;
            }
        }

         private decimal _valorUnitProd;
        /// <summary>
        /// Unit price stored without notification; nothing in this class multiplies it by quant.
        /// </summary>
        public decimal valorUnitProd
        {
            get { return _valorUnitProd; }
            set
            {
                _valorUnitProd = value;
            }
        }
    }
}
