using System;
using PredictiveTyper.Util;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// Herdada da classe Role, pois este sao os objectos que tem os verdadeiros poderes
    /// CopyOfEditor pode seleccionar jornalistas que tem acesso as categorias que este seleccionar
    /// </summary>
    class CopyOfEditor : Role
    {
        /// <summary>
        /// The role name passed to the base is "CopyOfEditor", so it differs from Editor's name.
        /// </summary>
        public CopyOfEditor(DateTime start) : base(start, "CopyOfEditor") { }
        public CopyOfEditor(DateTime start, DateTime end) : base(start, end, "CopyOfEditor") { }

        /// <summary>
        /// metodo que da a responsabilidade ao journalist passado para alterar a categoria passada
        /// </summary>
        /// <param name="journalist">apanha a categoria do journalist passado por parametro e insere a categoria</param>
        /// <param name="category">categoria que o editor escolheu</param>
        public void AssignResponsability(Journalist journalist, MainCategory category)
        {
            // Only the journalist is changed; this role keeps no record of which categories it
            // handed out.
            journalist.AddCategory(category);
        }
        
    }
}
