using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Dortatro.Interfaces.Persistence
{
    /// <summary>
    /// Interface defining a structured data hierarchy that can be monitored for changes.
    /// </summary>
    [Obsolete("[30Sep11]: Deprecated, no longer need. See IRepairOrder interfaces for persistence functionality.")]
    public interface IStructuredDataItem : ICollection<IStructuredDataItem>
    {
        /// <summary>
        /// Notifies client(s) that the Value property has been updated.
        /// 
        /// Client is responsible for checking that the notification source is a direct descendant of the client.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Name of the current data item
        /// </summary>
        string Name { get; }


        /// <summary>
        /// Gets a descendant node below the current node given a node path
        /// </summary>
        /// <param name="itemPath"></param>
        /// <returns></returns>
        IStructuredDataItem this[String itemPath] { get; }
        

        /// <summary>
        /// Gets/sets the contained value in the current structure.
        /// </summary>
        string Value { get; set; }


        /// <summary>
        /// Assures that the specified path conforms to the model
        /// </summary>
        /// <param name="itemPath"></param>
        /// <returns></returns>
        bool Exists(string itemPath);


        /// <summary>
        /// Creates a new item with the specified name (path) -- makes no assumption about parent nodes.  Node path is a forward-slash ("/") delimited expression.  For example, viz: Add("node_a");; Add("node_a/node_b");
        /// </summary>
        /// <param name="itemPath"></param>
        /// <returns></returns>
        IStructuredDataItem Add(string itemPath);
        /// <summary>
        /// Creates new descendant hierarchy based on the specified node path with the specified leaf value
        /// </summary>
        /// <param name="itemPath"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IStructuredDataItem Add(string itemPath, string value);

        /// <summary>
        /// Remove directly or indirectly a descendant node.  Removing intervening elements in the path will result in removal of their descendants too. 
        /// </summary>
        /// <param name="itemPath"></param>
        /// <returns></returns>
        bool Remove(string itemPath);

    }
}
