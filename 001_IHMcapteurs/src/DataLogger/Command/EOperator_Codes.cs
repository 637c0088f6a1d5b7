namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Codes de la recherche des opérateurs : les noms "erreur_..." sont ceux que l'enregistreur renvoie
    /// à la commande get-operator (lus par Enum.TryParse), la valeur passe par WaitForm.ReturnCode.
    /// </summary>
    public enum EOperator_Codes
    {
        _Ok = 0,
        _Unknown_error,
        erreur_network_busy,
        erreur_no_search_start,
        erreur_modem_operator_search,
        erreur_search_in_progress
    }
}
