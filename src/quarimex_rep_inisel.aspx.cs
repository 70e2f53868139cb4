/*
 * Backs a page whose load handler is empty, so it adds no server-side behavior.
 */
using System;

#pragma warning disable 1591

/// <summary>
/// Clase r__quarimex_rep_inisel.
/// </summary>
public partial class r__quarimex_rep_inisel : System.Web.UI.Page {

    protected void Page_Load(object sender, EventArgs e) {
    }
}

#pragma warning restore 1591
