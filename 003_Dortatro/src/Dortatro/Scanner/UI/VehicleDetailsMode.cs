namespace DortaTro.Scanner.UI
{
    /// <summary> This is the mode that the VehicleDetails dialog is initialized in.  </summary>
    enum VehicleDetailsMode
    {
        /// <summary> Provide select buttons for the details of the vehicle. </summary>
        SelectVehicle,
        /// <summary>
        /// Shows vehicle details as a tree.
        /// </summary>
        TreeView
    }
}
