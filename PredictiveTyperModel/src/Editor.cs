using System;

using PredictiveTyper.Util;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// Herdada da classe Role, pois este sao os objectos que tem os verdadeiros poderes
    /// Editor pode seleccionar jornalistas que tem acesso as categorias que este seleccionar
    /// </summary>
    [Serializable]
    public class Editor : Role
    {

        /// <summary>
        /// Open-ended editor role; the role name is fixed to "Editor" so callers cannot choose it.
        /// </summary>
        public Editor(DateTime start)
            : base(start, "Editor")
        {
        }

        /// <summary>
        /// Bounded editor role with an explicit end date.
        /// </summary>
        public Editor(DateTime start, DateTime end)
            : base(start, end, "Editor")
        {
        }

        /// <summary>
        /// metodo que da a responsabilidade ao journalist passado para alterar a categoria passada
        /// </summary>
        /// <param name="journalist">apanha a categoria do journalist passado por parametro e insere a categoria</param>
        /// <param name="category">categoria que o editor escolheu</param>
        public void AssignResponsability(Journalist journalist, MainCategory category)
        {
            // The editor holds no state of its own here; what changes is the journalist's category
            // set, so duplicate handling depends on AddCategory.
            journalist.AddCategory(category);
        }

    }
}
