namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Queue Mode
    /// </summary>
    public enum QueueMode
    {
        /// <summary>
        /// Perform Requst/Task normally but do not upload file contents. 
        /// Will upload meta-data (e.g. field metadata.
        /// </summary>
        Default = 1,
        /// <summary>
        /// At first, we just get PDF and it's attachments to local, we don't 
        /// want sync any other request. Meanswhile we don't want upload any content 
        /// to server when, we just want to download PDF and upload some meta data.
        /// For avoid block other request in queue, add the QueuMode for outside to using.
        /// </summary>
        PDFBackup = 2
    }
}
