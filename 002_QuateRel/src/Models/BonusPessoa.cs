using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A row holding only Idmovimento, with its MovimentoBonusPessoa rows in a collection the
    /// constructor starts empty.
    /// </summary>
    public class BonusPessoa
    {
        public BonusPessoa()
        {
            MovimentoBonusPessoa = new HashSet<MovimentoBonusPessoa>();
        }

        public int Idmovimento { get; set; }

        public virtual ICollection<MovimentoBonusPessoa> MovimentoBonusPessoa { get; set; }
    }
}
