namespace Models
{
    /// <summary>
    /// A repository's answer that holds the data it found.
    /// </summary>
    public class Response<T>
    {
        public T Data { get; set; }

        public Response(T data) { Data = data; }
    }

    /// <summary>
    /// A repository's answer that holds a message: an outcome or an error.
    /// </summary>
    public class MessageResponse<T>
    {
        public T Message { get; set; }

        public MessageResponse(T message) { Message = message; }
    }
}
