using System;
using Fence.Engine.Entities;

namespace Fence.Engine.Modules
{
    /// <summary>
    /// Передает информацию о состоянии обновления клиента
    /// </summary>
    public class UpdateStateEventArgs : EventArgs
    {
        /// <summary>
        /// Текущее обновление
        /// </summary>
        virtual public UpdateInfo Update { get { return _update; } }
        /// <summary>
        /// Текущее состояние
        /// </summary>
        virtual public UpdateState State { get { return _state; } }
        /// <summary>
        /// Количество загруженных байт
        /// </summary>
        virtual public int DownloadedBytes { get { return _downloaded; } }
        /// <summary>
        /// Размер файла обновления
        /// </summary>
        virtual public int FileSize { get { return _filesize; } }

        /// <summary>
        /// Protected and not read-only, so derived classes can change these, and the virtual
        /// properties may be overridden.
        /// </summary>
        protected UpdateInfo _update;
        protected UpdateState _state;
        protected int _downloaded;
        protected int _filesize;

        /// <summary>
        /// Устанавливает значения состояния
        /// </summary>
        /// <param name="Update">Обновление</param>
        /// <param name="State">Состояние</param>
        public UpdateStateEventArgs(UpdateInfo Update, UpdateState State)
        {
            _update = Update;
            _state = State;
        }

        /// <summary>
        /// Устанавливает значение скачивания
        /// </summary>
        /// <param name="Update"></param>
        /// <param name="DownloadedBytes"></param>
        /// <param name="FileSize"></param>
        public UpdateStateEventArgs(UpdateInfo Update, int DownloadedBytes, int FileSize)
        {
            _update = Update;
            // This constructor always means Downloading; the state cannot be passed in.
            _state = UpdateState.Downloading;
            _downloaded = DownloadedBytes;
            _filesize = FileSize;
        }
    }
}
