/*
 * Holds one item line of the kind UtilPreOrca and UtilPreVenda work on: price, quantity,
 * adjustments, status, exclusion and audit fields, each raising PropertyChanged through ModelBase
 * when set. The class only stores values. UtilPreOrca.AtualizarSubTotalItem computes tot from
 * vUnit, quant, acrescimo and desconto, and UtilPreVenda.ValidarItemPreOrcaDado checks codigo,
 * descricao, vUnit, quant and tot. Setters recalculate nothing, so after changing vUnit, quant,
 * acrescimo or desconto, a caller must run AtualizarSubTotalItem before reading or validating tot.
 */
using System;

namespace DorsaTix.MyModels.PreVendaOrcamento
{
    public class ItemPreOrcaDado : ModelBase
    {
        private int _id;
        /// <summary>
        /// Every setter in this class raises PropertyChanged even when the new value equals the old
        /// one, so each repeated assignment triggers a refresh.
        /// </summary>
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged();
            }
        }

        private int _idProd;
        public int idProd
        {
            get { return _idProd; }
            set
            {
                _idProd = value;
                OnPropertyChanged();
            }
        }

        private string _codigo;
        public string codigo
        {
            get { return _codigo; }
            set
            {
                _codigo = value;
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

        private decimal _subTot;
        /// <summary>
        /// AtualizarSubTotalItem writes only tot, not this field. PreOrcaDado.subTot in UtilPreOrca
        /// is summed from quant and vUnit, not from this value.
        /// </summary>
        public decimal subTot
        {
            get { return _subTot; }
            set
            {
                _subTot = value;
                OnPropertyChanged();
            }
        }

        private decimal _vUnit;
        public decimal vUnit
        {
            get { return _vUnit; }
            set
            {
                _vUnit = value;
                OnPropertyChanged();
            }
        }

        private decimal _tot;
        /// <summary>
        /// Line total as AtualizarSubTotalItem sets it: round(vUnit × quant + acrescimo − desconto,
        /// 2). For example, 10.00 × 3 + 1.00 − 2.50 gives 28.50. ValidarItemPreOrcaDado rejects it
        /// when it is zero or less, or above 999,999,999.99.
        /// </summary>
        public decimal tot
        {
            get { return _tot; }
            set
            {
                _tot = value;
                OnPropertyChanged();
            }
        }

        private decimal _desconto;
        public decimal desconto
        {
            get { return _desconto; }
            set
            {
                _desconto = value;
                OnPropertyChanged();
            }
        }

        private decimal _acrescimo;
        public decimal acrescimo
        {
            get { return _acrescimo; }
            set
            {
                _acrescimo = value;
                OnPropertyChanged();
            }
        }

        private decimal _precoCad;
        public decimal precoCad
        {
            get { return _precoCad; }
            set
            {
                _precoCad = value;
                OnPropertyChanged();
            }
        }

        private decimal _quant;
        /// <summary>
        /// Decimal, so fractional quantities can be held. ValidarItemPreOrcaDado rejects a quantity
        /// of zero.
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


        private DateTime? _dataInclusao;
        /// <summary>
        /// Nullable, like dataExclusao and alteradoEm, so an unset date stays null instead of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? dataInclusao
        {
            get { return _dataInclusao; }
            set
            {
                _dataInclusao = value;
                OnPropertyChanged();
            }
        }

        private int _idSituacao;
        public int idSituacao
        {
            get { return _idSituacao; }
            set
            {
                _idSituacao = value;
                OnPropertyChanged();
            }
        }

        private string _situacao;
        public string situacao
        {
            get { return _situacao; }
            set
            {
                _situacao = value;
                OnPropertyChanged();
            }
        }

        private string _motivoExclusao;
        /// <summary>
        /// motivoExclusao, usuarioExclusao and dataExclusao are plain stored values; nothing in
        /// this class ties them to idSituacao or situacao.
        /// </summary>
        public string motivoExclusao
        {
            get { return _motivoExclusao; }
            set
            {
                _motivoExclusao = value;
                OnPropertyChanged();
            }
        }

        private string _usuarioExclusao;
        public string usuarioExclusao
        {
            get { return _usuarioExclusao; }
            set
            {
                _usuarioExclusao = value;
                OnPropertyChanged();
            }
        }

        private DateTime? _dataExclusao;
        public DateTime? dataExclusao
        {
            get { return _dataExclusao; }
            set
            {
                _dataExclusao = value;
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

        private string _tabela;
        public string tabela
        {
            get { return _tabela; }
            set
            {
                _tabela = value;
                OnPropertyChanged();
            }
        }

        private string _composicao;
        public string composicao
        {
            get { return _composicao; }
            set
            {
                _composicao = value;
                OnPropertyChanged();
            }
        }

        private DateTime? _alteradoEm;
        public DateTime? alteradoEm
        {
            get { return _alteradoEm; }
            set
            {
                _alteradoEm = value;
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
    }
}
