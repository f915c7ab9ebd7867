using System.Collections.Generic;
using PredictiveTyper.Util;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// Classe que e uma especializaçao da classe Category
    /// Esta foi deste modo concebida de modo a adquirir um novo parametros : Lista de subCategorias
    /// </summary>
    [System.Serializable]
    public class MainCategory : Category
    {

        /// <summary>
        /// Propriedade MainCategory.AutoCompleteModelName
        /// Obtem/Modifica o nome do modelo responsavel pelo autocomplete desta categoria.
        /// </summary>  
        private string autoCompleteModelName;
        public string AutoCompleteModelName
        {
            get { return autoCompleteModelName; }
            set { autoCompleteModelName = value; }
        }

        /// <summary>
        /// Propriedade MainCategory.Childs
        /// Obtem as SubCategorias desta categoria.
        /// </summary>
        private List<SubCategory> childs;
        public List<SubCategory> Childs
        {
            get { return childs; }
        }

        /// <summary>
        /// Starts with an empty, owned subcategory list.
        /// </summary>
        public MainCategory(string name, string id, string modelName) : base(name, id) 
        {
            childs = new List<SubCategory>();
            autoCompleteModelName = modelName;
        }


        /// <summary>
        /// Keeps the caller's list by reference, so later changes on either side are shared; a null
        /// list makes AddSubCategory and IsChild throw.
        /// </summary>
        public MainCategory(string name, string id, List<SubCategory> childs,string modelName) : base(name, id) 
        {
            this.childs = childs;
            this.autoCompleteModelName = modelName;
        }


        public void AddSubCategory(SubCategory subCategory)
        {
            // Duplicates by Equals are ignored, so each subcategory appears at most once.
            if (!this.childs.Contains(subCategory))
                this.childs.Add(subCategory);
        }

        public bool IsChild(SubCategory subCategory)
        {
            return this.childs.Contains(subCategory);
        }
    }
}
