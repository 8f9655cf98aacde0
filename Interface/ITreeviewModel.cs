using System.Collections.Generic;

namespace SceneNG.Interface
{
    /// <summary>
    /// Structure d'un TreeView dans une classe.
    /// </summary>
    public interface ITreeviewModel
    {
        /// <summary>
        /// Obtient le nom à afficher dans le TreeView.
        /// </summary>
        string TviName
        {
            // Only a getter, so the display name cannot be set through this interface.
            get;
        }

        /// <summary>
        /// Obtient si l'élément est visible.
        /// </summary>
        bool TviVisible
        {
            // Only a getter, so the visibility of an item cannot be changed through this
            // interface.
            get;
        }

        /// <summary>
        /// Obtient la clé de stockage dans l'arbre.
        /// </summary>
        string GetItemKey();

        /// <summary>
        /// Obtient l'item parent s'il existe.
        /// </summary>
        ITreeviewModel GetParentItem();

        /// <summary>
        /// Obtient la collection d'items enfants s'il en existe.
        /// </summary>
        ICollection<ITreeviewModel> GetChildItems();
    }
}
