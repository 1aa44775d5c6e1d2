namespace CH.Data
{
    /// <summary>
    /// An e-mail template under the name the schedule notifications use: the client's template
    /// row (PI_EmailTemplates) with its subject and message.
    /// </summary>
    public class PI_EmailTemplate : LORLARIA.Data.PI_EmailTemplates
    {
    }
}
