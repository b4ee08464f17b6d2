/*
 * Base types for the model records. ModelBase raises PropertyChanged for subclasses whose setters
 * call OnPropertyChanged. ListaModelBase adds paging counters and two notifying totals.
 * ChaveValorDado is a key and value item whose wrapper properties notify; its equality uses
 * idOrigem, falling back to a case-insensitive key match when idOrigem is 0.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DorsaTix.MyModels
{
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers normally pass the name; when it is omitted, CallerMemberName fills in the
        /// calling member's name. The ?. reads the handler once and skips the call when nobody has
        /// subscribed, so raising with no listeners does nothing.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string caller = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
        }
    }

    public class ListaModelBase : ModelBase
    {
        private double _valorTotal;
        private double _quantidadeTotal;

        /// <summary>
        /// New lists start on page 1 of 1 with no records; listaMaxima keeps its default of false.
        /// </summary>
        public ListaModelBase()
        {
            paginaAtual = 1;
            ultimaPagina = 1;
            totalRegistros = 0;
        }

        public double valorTotal
        {
            get => _valorTotal;
            set
            {
                _valorTotal = value;
                OnPropertyChanged("valorTotal");
            }
        }

        public double quantidadeTotal
        {
            get => _quantidadeTotal;
            set
            {
                _quantidadeTotal = value;
                OnPropertyChanged("quantidadeTotal");
            }
        }

        /// <summary>
        /// These paging fields are auto-properties and raise no PropertyChanged, unlike valorTotal
        /// and quantidadeTotal above.
        /// </summary>
        public int paginaAtual { get; set; }
        public int ultimaPagina { get; set; }
        public int totalRegistros { get; set; }
        public bool listaMaxima { get; set; }
    }


    public class ChaveValorDado : ModelBase
    {
        public int idOrigem { get; set; }
        public string chave { get; set; }
        public string valor { get; set; }
        public string tooltip { get; set; }
        public string cor { get; set; }
        public string CorBordaAsync { get; set; }
        public bool paginaAberta { get; set; }
        public double temp { get; set; }
        public bool Inserir { get; set; }
        public bool Alterar { get; set; }
        public bool Excluir { get; set; }
        public bool Carregar { get; set; }
        public bool Filtrar { get; set; }
        public bool OutrasOpcoes { get; set; }

        /// <summary>
        /// Descricao, Valor, Cor and CorBorda wrap the public chave, valor, cor and CorBordaAsync
        /// members. Only writes through a wrapper raise PropertyChanged, and the event carries the
        /// wrapped member's name, such as "chave".
        /// </summary>
        public string Descricao
        {
            get { return chave; }

            set
            {
                chave = value;
                OnPropertyChanged(nameof(chave));
            }
        }

        public string Valor
        {
            get { return valor; }

            set
            {
                valor = value;
                OnPropertyChanged(nameof(valor));
            }
        }

        /// <summary>
        /// Builds text from chave, valor and temp. Null strings add nothing, and temp follows valor
        /// with no separator, so chave "A", valor "B" and temp 1.5 give "Chave: A Valor: B1.5",
        /// with the decimal mark of the current culture. It does not read the tooltip property.
        /// </summary>
        public string Tooltip => "Chave: " + chave + " Valor: " + valor + "" + temp;

        public string Cor
        {
            get { return cor; }
            set
            {
                cor = value;
                OnPropertyChanged(nameof(cor));
            }
        }

        public string CorBorda
        {
            get { return CorBordaAsync; }
            set
            {
                CorBordaAsync = value;
                OnPropertyChanged(nameof(CorBordaAsync));
            }
        }

        /// <summary>
        /// Returns false for null and for anything that is not a ChaveValorDado. The parameter
        /// shadows the chave field, so the field is reached through this.
        /// </summary>
        public override bool Equals(object chave)
        {
            bool retorno = false;

            if (chave == null)
                return false;

            ChaveValorDado prod = chave as ChaveValorDado;

            if (prod != null)
            {
                // When idOrigem is 0 the keys are compared as text, ignoring case; a null key
                // matches only a null key.
                retorno = (prod.idOrigem == 0 ? this.idOrigem == 0 && string.Equals(prod.chave?.ToUpper(), this.chave?.ToUpper()) : prod.idOrigem.Equals(this.idOrigem));
            }

            return retorno;
        }

        /// <summary>
        /// Objects that Equals treats as equal always share idOrigem, since text matching needs
        /// both ids to be 0, so returning idOrigem keeps hashing consistent; every item with
        /// idOrigem 0 falls into the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return idOrigem;
        }
    }

}
