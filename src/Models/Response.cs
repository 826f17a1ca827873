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
    /// A repository's answer that holds a message: an outcome or an error. IsError is true when a
    /// create, update or delete threw, as their success is a message too.
    /// </summary>
    public class MessageResponse<T>
    {
        public T Message { get; set; }

        public bool IsError { get; set; }

        public MessageResponse(T message, bool isError = false) { Message = message; IsError = isError; }
    }
}
