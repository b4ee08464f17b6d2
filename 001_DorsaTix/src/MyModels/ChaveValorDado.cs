/*
 * A generic key/value record built on ModelBase. Views bound to it refresh when valor, img, total,
 * totVisivel, quantVisivel, data1 or data2 change. The other properties (id, idInfo, chave,
 * corFonte, quant, sel, selUnica, acessos, info) are plain stored values that raise no
 * notification, so changing them after binding does not update the view.
 */
namespace DorsaTix.MyModels
{
    public class ChaveValorDado : ModelBase
    {
        private string _valor;
        private string _img;
        private decimal _total;
        private bool _totVisivel;
        private bool _quantVisivel;
        private int _acessos;
        private System.DateTime _data1;
        private System.DateTime _data2;

        public int id { get; set; }
        public int idInfo { get; set; }

        public string chave { get; set; }

        public string valor
        {
            get { return _valor; }
            set
            {
                _valor = value;
                OnPropertyChanged();
            }
        }

        public string corFonte { get; set; }

        public string img
        {
            get { return _img; }
            set
            {
                _img = value;
                OnPropertyChanged();
            }
        }

        public decimal total
        {
            get { return _total; }
            set
            {
                _total = value;
                OnPropertyChanged();
            }
        }

        public bool totVisivel
        {
            get { return _totVisivel; }
            set
            {
                _totVisivel = value;
                OnPropertyChanged();
            }
        }

        public int quant { get; set; }

        public bool quantVisivel
        {
            get { return _quantVisivel; }
            set
            {
                _quantVisivel = value;
                OnPropertyChanged();
            }
        }

        public bool sel { get; set; }
        public bool selUnica { get; set; }

        /// <summary>
        /// Unlike the backed properties around it, this setter does not call OnPropertyChanged, so
        /// bound views keep showing the old count.
        /// </summary>
        public int acessos
        {
            get { return _acessos; }
            set
            {
                _acessos = value;
            }
        }

        public System.DateTime data1
        {
            get
            {
                return _data1;
            }
            set
            {
                _data1 = value;
                OnPropertyChanged();
            }
        }

        public System.DateTime data2
        {
            get
            {
                return _data2;
            }
            set
            {
                _data2 = value;
                OnPropertyChanged();
            }
        }

        // campo de uso livre
        public string info { get; set; }

        /// <summary>
        /// Falls back to the key when valor is null or empty, and to an empty string when the key
        /// is missing too: chave "A" with valor "" gives "A", and chave null with valor null gives
        /// "".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(valor))
                return chave ?? "";

            return valor ?? "";
        }
    }
}
