/*
 * Holds one background cell of the battle field: an image, its image number and a flag telling
 * whether a piece may be placed on it. Every getter and setter takes the same lock, so each single
 * read or write is serialized across threads. Two separate reads, such as Image then ImageNumber,
 * can still return values from different writes.
 */
using System.Drawing;

namespace OnlineRpg.BattleField
{
    /// <summary>
    /// バトルフィールド上における背景
    /// </summary>
    public class Background
    {
        private Image image;
        private int imageNumber;
        /// <summary>
        /// Single monitor for image, imageNumber and acceptFigure, so a setter on any one property
        /// blocks readers of the other two until it returns.
        /// </summary>
        private object lockObject = new object();
        private bool acceptFigure = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="image">コマの画像</param>
        /// <param name="imageNumber">画像番号</param>
        /// <param name="acceptFigure">
        /// 駒を受け付ける場合はtrue。受け付けない場合はfalse
        /// </param>
        public Background(Image image, int imageNumber, bool acceptFigure)
        {
            this.image = image;
            this.imageNumber = imageNumber;
            this.acceptFigure = acceptFigure;
        }

        /// <summary>
        /// コマの画像
        /// </summary>
        public Image Image
        {
            get
            {
                // Only the fetch of the reference is under the lock; use of the returned Image
                // object afterwards happens outside it.
                lock (lockObject)
                {
                    return this.image;
                }
            }
            set
            {
                lock (lockObject)
                {
                    this.image = value;
                }
            }
        }

        /// <summary>
        /// コマの画像番号
        /// </summary>
        public int ImageNumber
        {
            get
            {
                lock (lockObject)
                {
                    return this.imageNumber;
                }
            }
            set
            {
                lock (lockObject)
                {
                    this.imageNumber = value;
                }
            }
        }

        public bool AcceptFigure
        {
            get
            {
                lock (lockObject)
                {
                    return acceptFigure;
                }
            }
            set
            {
                lock (lockObject)
                {
                    acceptFigure = value;
                }
            }
        }
    }

}
